/*
 * Hosts a Windows Forms PropertyGrid named CadPropertyGrid inside a WPF user control and exposes
 * its single and multiple selection as dependency properties. Both the CLR setters and the change
 * callbacks copy the value into the grid, so bindings, which call SetValue without going through
 * the setters, and code using the setters both reach it. When the user edits a value in the grid,
 * the handler passes the editor view model's selected objects to the selection singleton, asks the
 * application controller to assert templates and regenerates the drawing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.Selection;
using UserControl = System.Windows.Controls.UserControl;

namespace Talrovel.Studio.Trinkwasser.Views.Controls
{
	public partial class WindowsFormsPropertyGridControl : UserControl, INotifyPropertyChanged
	{
        /// <summary>
        /// The hosted Windows Forms PropertyGrid cannot be bound directly. The change callback
        /// therefore pushes each new value into it directly.
        /// </summary>
        public static readonly DependencyProperty SelectedObjectProperty =
          DependencyProperty.Register("SelectedObject", typeof(object),
          typeof(WindowsFormsPropertyGridControl),
          new UIPropertyMetadata(0, OnSelectedObjectChanged));

        /// <summary>
        /// Multi-selection counterpart; the grid receives an array copy, so later changes inside
        /// the source collection do not reach the grid until a new collection is set.
        /// </summary>
        public static readonly DependencyProperty SelectedCadObjectsProperty =
         DependencyProperty.Register("SelectedCadObjects", typeof(IEnumerable<object>),
         typeof(WindowsFormsPropertyGridControl),
         new UIPropertyMetadata(null, OnSelectedObjectsChanged));


        public WindowsFormsPropertyGridControl() {
			InitializeComponent();
		}

		public IEnumerable<object> SelectedCadObjects
		{
			get => (IEnumerable<object>)GetValue(SelectedCadObjectsProperty);
			set
			{ 
				SetValue(SelectedCadObjectsProperty, value);
				// PropertyGrid needs an array; a null collection passes null.
				CadPropertyGrid.SelectedObjects = value?.ToArray();
			}
		}

		public object SelectedObject
		{
			get => GetValue(SelectedObjectProperty);
			set
			{ 
				SetValue(SelectedObjectProperty, value);
				CadPropertyGrid.SelectedObject = value;
			}
		}

		static void OnSelectedObjectChanged(DependencyObject d,
			DependencyPropertyChangedEventArgs e)
		{
			((WindowsFormsPropertyGridControl)d).CadPropertyGrid.SelectedObject = e.NewValue;
		}

		/// <summary>
		/// Runs for every value change, including those from bindings, which never go through the
		/// SelectedCadObjects setter.
		/// </summary>
		static void OnSelectedObjectsChanged(DependencyObject d,
			DependencyPropertyChangedEventArgs e)
		{
			((WindowsFormsPropertyGridControl)d).CadPropertyGrid.SelectedObjects = ((IEnumerable<object>)e.NewValue)?.ToArray();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Acts only when the DataContext is a CadPropertyEditorViewModel; otherwise an edit in the
		/// grid triggers no follow-up here. The steps run in order: update the filtered selection,
		/// assert templates, then redraw.
		/// </summary>
		private void CadPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
            if (DataContext is CadPropertyEditorViewModel cadPropertyEditorViewModel)
            { 
                Talrovel.Studio.Trinkwasser.ViewModels.Selection.TrinkwasserSelectionSingleton.GetInstance().SetFilteredCadObjects(cadPropertyEditorViewModel.SelectedObjects);
                Talrovel.Studio.Trinkwasser.ViewModels.Initialisierung.GlobalAppSingleton.GetInstance().ApplicationController.AssertTemplates();
                cadPropertyEditorViewModel.RegenerateDrawing();
            }
        }
	}
}
