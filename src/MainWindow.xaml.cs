/*
 * Runs the main window, which keeps a canvas of shape views in sync with a MainWindowViewModel.
 * The saved model is read onto the canvas when the window is built and written back from the
 * canvas when it closes. Items dropped through DragDropHelper either become new shapes or recolor
 * the topmost shape under the drop point. The mouse handlers attached to each shape share the
 * _movingShape, _isMovingShape and _droppedObjectMouseDown fields. Button-down sets them, mouse
 * moves and the trash-can handlers read them, and button-up clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using kShapes.ViewModels;
using kShapes.Views;
using kShapes.Infrastructure.GenericDragDrop;
using kShapes.Infrastructure;

namespace kShapes
{
    public partial class MainWindow : Window
    {
        #region fields

        private BasicShapeToolboxView _basicShapeToolbox;
        private MyShapeToolboxView _myShapeToolbox;
        /// <summary>
        /// The grab offset inside the shape being dragged, taken relative to that shape.
        /// </summary>
        private Point _droppedObjectMouseDown;
        private bool _isMovingShape;
        private FrameworkElement _movingShape;

        #endregion

        #region constructors

        // -------- ctor --------
		public MainWindow()
        {
			System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler (CurrentDomain_UnhandledException);

            // RegisterEventHandlers and LoadCurrentModel both read ViewModel, so DataContext must
            // already hold a MainWindowViewModel by this point. Otherwise the cast or the member
            // access throws.
            InitializeComponent ();
			this.Name = Common.WindowNames.Main;
			this.Title = string.Format ("Telvaro kShapes {0}", System.Reflection.Assembly.GetExecutingAssembly ().GetName ().Version.ToString ());
            _basicShapeToolbox = new BasicShapeToolboxView();
            _myShapeToolbox = new MyShapeToolboxView();

            RegisterEventHandlers();
            LoadCurrentModel();
            _ToolPanelPlaceHolder.Child = _basicShapeToolbox;

            var cursorView = new CursorView();

            this.Cursor = CursorHelper.CreateCursor(cursorView, 5, 5);
        }

		void CurrentDomain_UnhandledException (object sender, UnhandledExceptionEventArgs e)
		{
		}

		#endregion

		#region event handlers

		/// <summary>
		/// The model is saved before the handlers are removed, because PersistCurrentModel reads
		/// the shape views still on the canvas.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			PersistCurrentModel();
			UnregisterEventHandlers();
			base.OnClosing(e);
		}

        private kShapes.ViewModels.MainWindowViewModel ViewModel
        {
            get { return (MainWindowViewModel)this.DataContext; }
        }

        private void RegisterEventHandlers()
        {
			ViewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(
				ViewModel_PropertyChanged);
			DragDropHelper.ItemDropped += new EventHandler<DragDropEventArgs>(
				DragDropHelper_ItemDropped);
        }

        private void UnregisterEventHandlers()
        {
			// Removing a new delegate instance works here, because delegates compare equal when
			// their target and method match.
			ViewModel.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(
				ViewModel_PropertyChanged);
			DragDropHelper.ItemDropped -= new EventHandler<DragDropEventArgs>(
				DragDropHelper_ItemDropped);
			for (int i = 0; i < _DropTarget.Children.Count; i++) {
				_DropTarget.Children [i].MouseLeftButtonDown -= new MouseButtonEventHandler (fe_MouseLeftButtonDown);
				_DropTarget.Children [i].MouseMove -= new MouseEventHandler (fe_MouseMove);
				_DropTarget.Children [i].MouseLeftButtonUp -= new MouseButtonEventHandler (fe_MouseLeftButtonUp);
			}
			System.AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler (CurrentDomain_UnhandledException);
		}

		/// <summary>
		/// Clearing the canvas first means a repeated load replaces the shapes rather than adding
		/// copies. A null model leaves the canvas empty.
		/// </summary>
		private void LoadCurrentModel()
		{
			ViewModel.LoadCurrentModel();
			_DropTarget.Children.Clear();
			if (ViewModel.CurrentModel == null)
				return;

			foreach (var vm in ViewModel.CurrentModel)
            {
                // Each saved view model becomes a new view that takes its name, color, values and
                // canvas position. The view also gets the same three drag handlers that AddShape
                // attaches.
                var v = kViewBase.ShapeViewFactory(vm);
                v.Name = vm.ShapeName;
				v.SetColor(new SolidColorBrush(vm.Color));
                v.ViewModel.CopyFrom(vm);
				v.MouseMove += new MouseEventHandler(fe_MouseMove);
				v.MouseLeftButtonDown += new MouseButtonEventHandler(fe_MouseLeftButtonDown);
				v.MouseLeftButtonUp += new MouseButtonEventHandler(fe_MouseLeftButtonUp);
				Canvas.SetLeft(v, vm.Location.X);
				Canvas.SetTop(v, vm.Location.Y);
				_DropTarget.Children.Add(v);
			}
        }
   #endregion

        #region MainWindowViewModel.ToolPanel (Changed) + DebugMessage

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ToolPanel":
                    // Only the two toolbox values swap the panel. Any other value, such as
                    // MyModelShareBox, leaves the current panel in place.
                    if (ViewModel.ToolPanel == Common.ToolPanel.BasicShapeToolbox) {
                        _ToolPanelPlaceHolder.Child = _basicShapeToolbox;
					} else if  (ViewModel.ToolPanel == Common.ToolPanel.MyShapeToolbox) {
                        _ToolPanelPlaceHolder.Child = _myShapeToolbox;
                    }
                    break;
            }
        }

		public void DebugMessage(string msg)
        {
		}

		public bool IsDraggingColor { get; set; } 
		#endregion

		#region Persisting the current model

		private void PersistCurrentModel ()
		{
			var folderPath = Common.GetAppFolderPath(Common.AppFolderType.CurrentModel);

			// The saved list is rebuilt from the canvas children in their z-order, so it reflects
			// every add, move and delete. Every child must be a kViewBase, or the foreach cast
			// throws.
			ViewModel.CurrentModel = new System.Collections.Generic.List<ShapeViewModelBase>();

			foreach (kViewBase fe in _DropTarget.Children)
            {
                ViewModel.CurrentModel.Add(fe.ViewModel);
            }

            ViewModel.PersistCurrentModel();
		}

        #endregion

        #region drag and drop

        private kViewBase DroppedObject { get; set; }

		private void ExtractDroppedObject(DragEventArgs e)
		{
			// Resetting to null first stops an earlier drop's object from being placed again when
			// this drop carries no kViewBase.
			DroppedObject = null;
			if (e.Data.GetDataPresent (typeof(kViewBase))) {
				DroppedObject = e.Data.GetData (typeof(kViewBase)) as kViewBase;
			}
		}

        private void PlaceDroppedObject(object sender, DragEventArgs e)
        {
			Canvas c = sender as Canvas;
			Point p = e.GetPosition (c);

            // Subtracting the point where the object was grabbed keeps that same spot under the
            // cursor. For example, a drop at (200,150) with MouseDownPoint (30,20) puts the
            // top-left corner at (170,130).
            Canvas.SetLeft(this.DroppedObject, p.X  - this.DroppedObject.MouseDownPoint.X);
			Canvas.SetTop(this.DroppedObject, p.Y  - this.DroppedObject.MouseDownPoint.Y);

			// An object with no parent is new, so it gets a name made unique by its hash code and
			// is added to the canvas. An object already on the canvas is only moved.
			if (DroppedObject.Parent == null) {
				DroppedObject.Name = string.Format ("{0}_{1}", DroppedObject.Name, DroppedObject.GetHashCode ());
				c.Children.Add (DroppedObject);
				this.DebugMessage (DroppedObject.Name);
			}
        }

		private void _RootLayout_DragEnter_1(object sender, DragEventArgs e)
		{
			OnDragEnter (e);
		}

		private void _RootLayout_DragOver_1(object sender, DragEventArgs e)
		{
			OnDragOver (e);
		}

		private void _RootLayout_DragLeave_1(object sender, DragEventArgs e)
		{
		}
		#endregion

		#region DropObject DragDrop handler

		private void _RootLayout_Drop_1(object sender, DragEventArgs e)
		{
			OnDrop (e);
			ExtractDroppedObject (e);
			if (DroppedObject != null)
				PlaceDroppedObject (sender, e);
		}

        private void DragDropHelper_ItemDropped(object sender, DragDropEventArgs e)
        {
            // Factories are tried in order: plain color, then additive color, then shape. A plain
            // color match returns at once.
            FrameworkElement fe = kViewBase.ColorFactory(e.Content as FrameworkElement);
            if (fe != null)
            {
                this.AddColor(e, fe);
                return;
            }

			fe = kViewBase.AdditiveColorFactory(e.Content as FrameworkElement);
			if (fe != null) {
				this.AddAdditiveColor (e, fe);
			}

			fe = kViewBase.ShapeViewFactory(e.Content as FrameworkElement);
			if (fe != null) {
				this.AddShape (e, fe);
				return;
			}
		}

		private void AddShape(DragDropEventArgs e, FrameworkElement fe)
        {
			fe.Name = kViewBase.ModelShapeName( fe );
			DebugMessage (string.Format ("New shape = {0}", fe.Name));
			fe.MouseMove += new MouseEventHandler(fe_MouseMove);
			fe.MouseLeftButtonDown += new MouseButtonEventHandler(fe_MouseLeftButtonDown);
			fe.MouseLeftButtonUp += new MouseButtonEventHandler(fe_MouseLeftButtonUp);
			// Unlike PlaceDroppedObject, there is no grab offset here, so the shape's top-left
			// corner lands on the drop point.
			Canvas.SetLeft(fe, e.DropMouseUp.X);
			Canvas.SetTop(fe, e.DropMouseUp.Y);

			// copy from view to viewmodel
			var v = fe as kViewBase;
            // The location and name must also go into the view model, because AddColor's hit test
            // and PersistCurrentModel read only the view model.
            v.ViewModel.Location = new Point(e.DropMouseUp.X, e.DropMouseUp.Y);
            v.ViewModel.ShapeName = fe.Name;
            _DropTarget.Children.Add( fe);
        }

        private void AddColor(DragDropEventArgs e, FrameworkElement fe)
        {
            // The loop runs from the last child down because later children draw on top, so the
            // topmost shape under the point wins. The test uses the fixed default 80 by 80 box
            // with strict bounds. A shape at (100,50) accepts drops with X between 100 and 180 and
            // Y between 50 and 130, not on the edges.
            for (int idx = _DropTarget.Children.Count - 1; idx >= 0; idx--)
            {
                var v = _DropTarget.Children[idx] as kViewBase;
                if ((e.DropMouseUp.X < v.ViewModel.Location.X + Common.ShapeDefaults.Width)
                    && (e.DropMouseUp.Y < v.ViewModel.Location.Y + Common.ShapeDefaults.Height)
                    && (e.DropMouseUp.X > v.ViewModel.Location.X)
                    && (e.DropMouseUp.Y > v.ViewModel.Location.Y)
                    )
                {
					v.SetColor((fe as ColorViewBase).kColor);
					// The color is set on both the view and the view model, so the change is saved
					// along with the model.
					v.ViewModel.Color = (fe as ColorViewBase).kColor.Color;
                    break;
                }
            }
        }

		private void AddAdditiveColor(DragDropEventArgs e, FrameworkElement fe)
		{
			for (int idx = _DropTarget.Children.Count - 1; idx >= 0; idx--)
			{
				var v = _DropTarget.Children[idx] as kViewBase;
				if ((e.DropMouseUp.X < v.ViewModel.Location.X + Common.ShapeDefaults.Width)
					&& (e.DropMouseUp.Y < v.ViewModel.Location.Y + Common.ShapeDefaults.Height)
					&& (e.DropMouseUp.X > v.ViewModel.Location.X)
					&& (e.DropMouseUp.Y > v.ViewModel.Location.Y)
					)
				{
					// The color returned by the view's AddColor becomes the stored color. This is
					// the only place the view model color is updated for an additive drop.
					v.ViewModel.Color = v.AddColor((fe as ColorViewBase).kColor);
					break;
				}
			}
		}

		#endregion

		#region MovingShape

		private void fe_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _movingShape = sender as FrameworkElement;
            _droppedObjectMouseDown = e.GetPosition(_movingShape);
            _isMovingShape = true;
            // Marking the event handled stops it from bubbling up to the canvas and root layout as
            // well.
            e.Handled = true;
        }

        private void fe_MouseMove(object sender, MouseEventArgs e)
        {
            var where = e.GetPosition(_DropTarget);
            if (_isMovingShape && e.LeftButton == MouseButtonState.Pressed)
            {
                var movingView = _movingShape as kViewBase;
				// The new position is clamped so the shape stays inside the root layout and above
				// the color bar. For example, with a root height of 600, a bar of 100 and a shape
				// of 80, the maximum Y is 420. A pointer at Y 500 with a grab offset of 20 would
				// give 480, which is limited to 420. Math.Min runs after Math.Max, so a negative
				// upper bound still wins.
				double newY = Math.Max (where.Y - _droppedObjectMouseDown.Y, 0);
		        newY = Math.Min(newY, _RootLayout.ActualHeight - _ColorBar.ActualHeight - movingView.ActualHeight);

				double newX = Math.Max (where.X - _droppedObjectMouseDown.X, 0);
				newX = Math.Min(newX, _RootLayout.ActualWidth - movingView.ActualWidth);

				DebugMessage (string.Format ("Actual Y = {0}, Root aH = {1}, _ColorBar aH = {2}, Limit Y = {3}", 
					where.Y - _droppedObjectMouseDown.Y, _RootLayout.ActualHeight, _ColorBar.ActualHeight, newY ));
                // The canvas position is taken from the view model's Location, which keeps the
                // view model in step for saving and color hit tests.
                movingView.ViewModel.Location = new Point(newX, newY);
                Canvas.SetLeft(_movingShape, movingView.ViewModel.Location.X);
                Canvas.SetTop(_movingShape, movingView.ViewModel.Location.Y);
            }
            e.Handled = true;
        }

        private void fe_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _isMovingShape = false;
            _movingShape = null;
            e.Handled = true;
        }

        private void _TrashCanButton_Drop_1(object sender, DragEventArgs e)
        {
            // Dropping onto the trash can, entering it or releasing the mouse over it while
            // dragging removes the shape from the canvas. The shape then drops out of the next
            // save.
            if (_isMovingShape)
            {
                _DropTarget.Children.Remove(_movingShape);
            }
        }

        private void _TrashCanButton_DragEnter_1(object sender, DragEventArgs e)
        {
        }

        private void _TrashCanButton_MouseEnter_1(object sender, MouseEventArgs e)
        {
            if (_isMovingShape)
            {
                _DropTarget.Children.Remove(_movingShape);
            }
        }

			private void _TrashCanButton_MouseUp_1(object sender, MouseButtonEventArgs e)
			{
				if (_isMovingShape) {
					_DropTarget.Children.Remove(_movingShape);
				}
            _TrashCanButton.ReleaseMouseCapture();
			}
			#endregion

		private void _TrashCanButton2_Click_1(object sender, RoutedEventArgs e)
		{
			// Both the canvas and the model list are emptied. A save on close would rebuild an
			// empty list from the canvas anyway.
			_DropTarget.Children.Clear ();
			if (ViewModel.CurrentModel != null)
				ViewModel.CurrentModel.Clear ();
		}
		}
}
