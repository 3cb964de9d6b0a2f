/*
 * Models a selectable scan option whose IsSelected flag sets which image CheckImage holds. Both
 * properties call BaseViewModel's SetPropertyChanged when assigned.
 */
using Xamarin.Forms;

namespace RenvoRia.Models.Static
{
    public class ScanOptionModel : BaseViewModel
    {
        public int Id { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Xamarin.Forms converts the string to an ImageSource implicitly, treating it as a file
        /// name. As a result, every new option starts with the "unselected" image.
        /// </summary>
        private ImageSource _checkImage = "unselected";

        public ImageSource CheckImage
        {
            get { return _checkImage; }
            set
            {
                _checkImage = value;
                SetPropertyChanged("CheckImage");
            }
        }

        bool _IsSelected = false;
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                _IsSelected = value;
                SetPropertyChanged("IsSelected");

                // IsSelected also assigns CheckImage, so each assignment raises two notifications,
                // IsSelected first and then CheckImage, even when the value is unchanged.
                if (IsSelected)
                {
                    CheckImage = "selected";
                }
                else
                {
                    CheckImage = "unselected";
                }
            }
        }
    }
}
