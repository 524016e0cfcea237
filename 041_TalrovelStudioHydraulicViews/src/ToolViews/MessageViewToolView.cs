/*
 * Hosts the message control as a tool view that is active by default. Its attributes allow it in
 * the three Berechnen perspectives and forbid it in four others. The constructor wires the
 * injected view model, quick-fix repository and message group provider into the control. The
 * control's events make the view visible or activate it.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.WPF.Controls.Messages.ViewModels;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
    [ToolViewBehavior(PerspectiveId = "HeizungBerechnenPerspective")]
    [ToolViewBehavior(PerspectiveId = "AbwasserBerechnenPerspective")]
    [ToolViewBehavior(PerspectiveId = "BeschriftenNeuPerspective", IsForbidden = true)]
    [ToolViewBehavior(PerspectiveId = "BeschriftenAltPerspective", IsForbidden = true)]
    [ToolViewBehavior(PerspectiveId = "DefaultPerspective", IsForbidden = true)]
    [ToolViewBehavior(PerspectiveId = "ProjectPerspective", IsForbidden = true)]
    [ToolViewBehavior(IsActiveByDefault = true)]
    public partial class MessageViewToolView
    {
        public MessageViewToolViewViewModel ViewModel => viewModel;

        public MessagesControlViewModel ControlViewModel => MessagesCtrl.ViewModel;

        private readonly MessageViewToolViewViewModel viewModel;

        public MessageViewToolView(
            MessageViewToolViewViewModel viewModel,
            IQuickFixRepository quickFixRepository,
            IMessageGroupProvider messageGroupProvider) :
            base(ViewDockingLocation.Center)
        {
            this.InitializeComponent();

            // The same instance serves as DataContext for bindings and stands behind the ViewModel
            // property.
            DataContext = this.viewModel = viewModel;

            this.MessagesCtrl.QuickFixRepository = quickFixRepository;
            this.MessagesCtrl.MessageGroupProvider = messageGroupProvider;

            // The two requests stay separate: Show only sets visibility, while Activate calls
            // Activate on the view.
            this.MessagesCtrl.ShowMessagesView += MessagesCtrl_ShowMessagesView;
            this.MessagesCtrl.ActivateMessagesView += MessagesCtrl_ActivateMessagesView;
        }

        private void MessagesCtrl_ShowMessagesView(object? sender, System.EventArgs e)
        {
            if (!this.IsViewVisible)
            {
                this.IsViewVisible = true;
            }
        }

        private void MessagesCtrl_ActivateMessagesView(object? sender, System.EventArgs e)
        {
            this.Activate();
        }

        public override void LayoutLoaded()
        {
            base.LayoutLoaded();
            // The view is closed right after a layout loads, so it stays closed until something,
            // such as the control's show or activate events, opens it again.
            this.Close();
        }
    }
}
