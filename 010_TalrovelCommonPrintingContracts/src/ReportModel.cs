using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Talrovel.Common.Printing.Contracts
{
    /// <summary>
    /// Basisklasse für alle von IPrintService gedruckten Reports.
    /// </summary>
    public class ReportModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Der interne Name des Reports.
        /// </summary>
        public string ReportBezeichnung { get; set; }

        /// <summary>
        /// Der standard Titel des Reports.
        /// </summary>
        public string KopfTitel => "Titel";

        /// <summary>
        /// Optionen, die zum Drucken benötigt werden.
        /// </summary>
        private ReportOptionen _optionen;

        /// <summary>
        /// Ermöglicht den PrintService den Refresh abzubrechen.
        /// </summary>
        [Browsable(false)]
        public AbortReportModelRefreshCallback? AbortReportModelRefreshCallback { get; set; }

        /// <summary>
        /// Bricht den Refresh ab. Soll innerhalb von Refresh aufgerufen werden.
        /// </summary>
        public void AbortReportModelRefresh()
        {
            // Does nothing when the print service has set no callback.
            this.AbortReportModelRefreshCallback?.Invoke();
        }

        /// <summary>
        /// Dieses ReportModel ist Teil des angegebenen ReportModels. <br />
        /// Wenn dieses Property von PrintService gesetzt wird, muss auch die MaximumRecursionDepth im ReportModelRegistration gesetzt werden. <br />
        /// <see cref="ReportModelRegistrationAttribute.MaximumRecursionDepth" />
        /// </summary>
        [Browsable(false)]
        public ReportModel? MasterReportModel { get; set; }

        public event PropertyChangedEventHandler? PropertyChanged;

        public ReportOptionen Optionen
        {
            get
            {
                // A child always shares the master's options. Its own field is ignored while a
                // master is set.
                if (MasterReportModel is not null)
                {
                    return MasterReportModel.Optionen;
                }

                return _optionen;
            }
            set
            {
                if (MasterReportModel is not null)
                {
                    // A value set here would be hidden by the getter, so the setter rejects it
                    // instead.
                    throw new InvalidOperationException("Dies Reportmodel hat einen Masterreport. Bitte Optionen im Masterreport ändern.");
                }

                _optionen = value;
            }
        }

        /// <summary>
        /// Aktuallisiert die Daten asynchron.
        /// </summary>
        public virtual async Task RefreshAsync()
        {
            // A second call during a running refresh returns at once and does not wait for the
            // first one to finish.
            if (_isRefreshing)
            {
                return;
            }

            try
            {
                _isRefreshing = true;

                // Refresh runs on a thread-pool thread, not on the caller's thread.
                await Task.Run(Refresh);
            }
            finally
            {
                // Reset even when Refresh throws, so a later call can start a new refresh.
                _isRefreshing = false;
            }
        }

        private bool _isRefreshing = false;

        /// <summary>
        /// Wird das Model gedruckt? <br />
        /// Kann z.B. für Unterreports genutzt werden, um zu überprüfen dass Abhängigkeiten aktuallisiert werden.
        /// </summary>
        public virtual bool Print => true;

        /// <summary>
        /// Ist das Berechnungsergebnis, auf dem der Report beruht, gültig? Wird dem Layout als Variable übergeben.
        /// </summary>
        public virtual bool IsCalculationResultValid => true;

        /// <summary>
        /// Die ReportId bestimmt welches Layout auf das Model angewende wird. <br />
        /// Wird an das Layout in der Konfiguration gematcht. <br />
        /// Standardmässig wird der Typname verwendet.<br />
        /// </summary>
        public virtual string LayoutId => GetType().Name;

        /// <summary>
        /// Empty by default. Derived models load their data here. It is called by RefreshAsync and,
        /// for each child, by MasterReportModel.Refresh.
        /// </summary>
        public virtual void Refresh()
        {
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // A local copy, so a handler removed between the check and the call does not cause a
            // null invocation.
            var eventHandler = PropertyChanged;
            if (eventHandler == null)
                return;
            eventHandler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
