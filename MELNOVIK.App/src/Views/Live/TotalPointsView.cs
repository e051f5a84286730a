/*
 * Content view that carries a float Points value (default 0) and a string Caption (default null)
 * as bindable properties, with CLR wrappers reading and writing the same backing store.
 */
using Xamarin.Forms;

namespace MELNOVIK.Views.Live
{
    public class TotalPointsView : ContentView
    {
        public static readonly BindableProperty PointsProperty = BindableProperty.Create(nameof(Points), typeof(float), typeof(TotalPointsView), 0f);

        public static readonly BindableProperty CaptionProperty = BindableProperty.Create(nameof(Caption), typeof(string), typeof(TotalPointsView), null);

        public float Points
        {
            get { return (float)GetValue(PointsProperty); }
            set { SetValue(PointsProperty, value); }
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }


        /// <summary>
        /// Sets no Content, so nothing is shown until Content is assigned.
        /// </summary>
        public TotalPointsView()
        {
        }
    }
}
