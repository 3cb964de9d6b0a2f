/*
 * Content page base that copies its bar colors onto a parent NavigationPage when it is attached.
 * It also runs OnLoaded once, on the first OnAppearing, using HasInitialized as the guard.
 */
using System.Drawing;

using Xamarin.Forms;
using Color = System.Drawing.Color;


namespace RenvoRia.Helper.Base
{
    public class MainBaseContentPage : ContentPage
    {
        public Color BarTextColor { get; set; }
        public Color BarBackgroundColor { get; set; }


        protected override void OnParentSet()
        {
            base.OnParentSet();
            // Only a NavigationPage parent receives the colors, and only at attach time, so set
            // both properties before the page is pushed.
            if (Parent is NavigationPage navigationPage)
            {
                navigationPage.BarBackgroundColor = BarBackgroundColor;
                navigationPage.BarTextColor = BarTextColor;
            }
        }



        public bool HasInitialized { get; private set; }

        
        protected virtual void OnLoaded()
        {

        }

        protected virtual void Initialize()
        {

        }

        protected override void OnAppearing()
        {
            if (!HasInitialized)
            {

                HasInitialized = true;
                OnLoaded();
            }

            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {

            base.OnDisappearing();
        }


    }
}
