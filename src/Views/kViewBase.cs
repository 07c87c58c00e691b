/*
 * Provides the shared base for the shape views. It forwards debug output and the color-drag flag
 * to the main window, defines the color hooks that the shape views override, and resolves each
 * view's typed view model from its DataContext. Static factories map a view or view model to a new
 * view of the same shape, or cast a palette element to its color view. A view counts as a model
 * shape only when its name carries the model prefix and equals its view model's ShapeName, and
 * only such views accept a palette color.
 */
using kShapes.Infrastructure;
using kShapes.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using kShapes.Views;

namespace kShapes.Infrastructure
{
    public class kViewBase : UserControl
    {
        #region Methods

        public void DebugMessage(string msg)
        {
            (WindowUtil.MainWindow as MainWindow).DebugMessage(msg);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The flag lives on the main window, so every view reads and writes one shared value.
        /// </summary>
        public bool IsDraggingColor
        {
            get { return (WindowUtil.MainWindow as MainWindow).IsDraggingColor; }
            set { (WindowUtil.MainWindow as MainWindow).IsDraggingColor = value; }
        }

        public Point MouseDownPoint { get; set; }

        /// <summary>
        /// The base version does nothing, and the shape views override it to update both the fill
        /// and the model.
        /// </summary>
        public virtual void SetColor(SolidColorBrush color)
        {
        }  

        /// <summary>
        /// The base version returns White without changing anything, while the overrides return the
        /// mixed color.
        /// </summary>
        public virtual Color AddColor(SolidColorBrush color)
        {
            return Colors.White;
        }  

        private ShapeViewModelBase _viewModel;
        /// <summary>
        /// Re-resolved from DataContext on each read by matching the exact runtime type. A
        /// DataContext of a different model type yields null, and a view type not in the list
        /// returns whatever was cached last.
        /// </summary>
        public ShapeViewModelBase ViewModel
        {
            get
            {
                var t = this.GetType();
                if (t == typeof(CircleView)) _viewModel = (this.DataContext  as CircleViewModel);
                else if (t == typeof(SquareView)) _viewModel = (this.DataContext  as SquareViewModel);
                else if (t == typeof(TriangleView)) _viewModel = (this.DataContext  as TriangleViewModel);
                else if (t == typeof(DownTriangleView)) _viewModel = (this.DataContext as DownTriangleViewModel);
                else if (t == typeof(RightTriangleView)) _viewModel = (this.DataContext  as RightTriangleViewModel);
                else if (t == typeof(LeftTriangleView)) _viewModel = (this.DataContext  as LeftTriangleViewModel);
                return _viewModel;
            }
            // The setter copies the values into the current model rather than replacing the
            // DataContext.
            set { ViewModel.CopyFrom(value); }
        }
        #endregion


        #region Static methods

        /// <summary>
        /// Builds a new, empty view of the same exact type as fe, without a DataContext, and
        /// returns null for any unlisted type, including subclasses.
        /// </summary>
        public static kViewBase ShapeViewFactory(FrameworkElement fe)
        {
            kViewBase kvb = null;
            var t = fe.GetType();
            if (t == typeof(CircleView)) kvb = new CircleView();
            else if (t == typeof(SquareView)) kvb = new SquareView();
            else if (t == typeof(TriangleView)) kvb = new TriangleView();
            else if (t == typeof(DownTriangleView)) kvb = new DownTriangleView();
            else if (t == typeof(RightTriangleView)) kvb = new RightTriangleView();
            else if (t == typeof(LeftTriangleView)) kvb = new LeftTriangleView();
            return kvb;
        }

        /// <summary>
        /// Picks the view class from the view model's exact type, and leaves assigning the model to
        /// the caller.
        /// </summary>
        public static kViewBase ShapeViewFactory(ShapeViewModelBase shape)
        {
            kViewBase kvb = null;
            var t = shape.GetType();
            if (t == typeof(CircleViewModel)) kvb = new CircleView();
            else if (t == typeof(SquareViewModel)) kvb = new SquareView();
            else if (t == typeof(TriangleViewModel)) kvb = new TriangleView();
            else if (t == typeof(DownTriangleViewModel)) kvb = new DownTriangleView();
            else if (t == typeof(RightTriangleViewModel)) kvb = new RightTriangleView();
            else if (t == typeof(LeftTriangleViewModel)) kvb = new LeftTriangleView();

            return kvb;
        }

        /// <summary>
        /// Creates nothing and returns fe itself when it is one of the listed palette views,
        /// otherwise null.
        /// </summary>
        public static ColorViewBase ColorFactory(FrameworkElement fe)
        {
            ColorViewBase kvb = null;
            var t = fe.GetType();
            if (t == typeof(RedView)) kvb = fe as RedView;
            else if (t == typeof(YellowView)) kvb = fe as YellowView;
            else if (t == typeof(GreenView)) kvb = fe as GreenView;
            else if (t == typeof(BlueView)) kvb = fe as BlueView;
            else if (t == typeof(WhiteView)) kvb = fe as WhiteView;
            else if (t == typeof(BlackView)) kvb = fe as BlackView;
            return kvb;
        }
        /// <summary>
        /// Works like ColorFactory but recognises only the additive palette views.
        /// </summary>
        public static ColorViewBase AdditiveColorFactory(FrameworkElement fe)
        {
            ColorViewBase kvb = null;
            var t = fe.GetType();
            if (t == typeof(AdditiveRedView)) kvb = fe as AdditiveRedView;
            else if (t == typeof(AdditiveYellowView)) kvb = fe as AdditiveYellowView;
            else if (t == typeof(AdditiveGreenView)) kvb = fe as AdditiveGreenView;
            else if (t == typeof(AdditiveBlueView)) kvb = fe as AdditiveBlueView;
            else if (t == typeof(AdditiveWhiteView)) kvb = fe as AdditiveWhiteView;
            else if (t == typeof(AdditiveBlackView)) kvb = fe as AdditiveBlackView;
            return kvb;
        }

        public static string ModelShapeName(FrameworkElement fe)
        {
            var r = fe.Name;
            // Names that already carry the prefix are returned unchanged. Otherwise the name
            // becomes prefix + name + "_" + hash code, so with prefix P, an element named Sq whose
            // hash is 42 becomes "PSq_42".
            if (!fe.Name.StartsWith(Common.ShapeDefaults.ModelShapeNamePrefix)) r = string.Format("{0}{1}_{2}", Common.ShapeDefaults.ModelShapeNamePrefix, fe.Name, fe.GetHashCode());
            return r;
        }
        #endregion

        public bool IsModelShape()
        {
            // Both the prefix check and the match with the model's ShapeName must hold, so a
            // prefixed view whose model has another ShapeName does not count.
            var r = Name.StartsWith(Common.ShapeDefaults.ModelShapeNamePrefix);
            var r1 =  Name == ViewModel.ShapeName;
            return r && r1;
        }

        public void SetColor(FrameworkElement fe)
        {
            // Views that are not model shapes ignore the drop entirely, and palette types other
            // than Red and Yellow are also ignored.
            if (IsModelShape())
            {
                var t = fe.GetType();
                if (t == typeof(RedView))
                {
                    var c = fe as RedView;
                    // Calls the virtual brush overload, so the shape's override updates both the
                    // fill and the model.
                    this.SetColor(c.kColor);
                    return;
                }
                else if (t == typeof(YellowView))
                {
                    var c = fe as YellowView;
                    this.SetColor(c.kColor);
                }
            }
        }

        public bool IsColor(FrameworkElement fe)
        {
            var t = fe.GetType();
            // Only Red and Yellow palette views count here, the same two types that SetColor
            // handles.
            return (t == typeof(RedView) || t == typeof(YellowView));
        }    
    }
}
