/*
 * A picture box that changes its background image by state. Setting BaseImageName or Set, a change
 * of Enabled, and the mouse entering or leaving each call RefreshImage. RefreshImage builds the
 * state's resource name and falls back to the base name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelvoNor
{
    /// <summary>
    /// A button drawn from ButtonImages: BaseImageName plus the suffix of its state, "_" when
    /// highlighted, "Set" or "Set_" when set, "__" when disabled; the base image where a state
    /// has none.
    /// </summary>
    public class ImageButton : PictureBox
    {
        private string _baseImageName;
        private bool _set;
        private bool _highlighted;

        public string BaseImageName
        {
            get { return _baseImageName; }
            set { _baseImageName = value; RefreshImage(); }
        }

        public bool Set
        {
            get { return _set; }
            set { _set = value; RefreshImage(); }
        }

        /// <summary>
        /// The array is indexed by (int)State, so the IconType values must run in this order for
        /// each state to find its suffix.
        /// </summary>
        private static readonly string[] Suffixes = { "", "_", "Set", "Set_", "__" };

        private IconType State
        {
            get
            {
                // Disabled is checked first, so a disabled button shows its "__" image even when
                // set or under the mouse.
                if (!Enabled) return IconType.DisabledIcon;
                if (_set) return _highlighted ? IconType.SetIconHighlighted : IconType.SetIcon;
                return _highlighted ? IconType.BaseIconHighlighted : IconType.BaseIcon;
            }
        }

        private void RefreshImage()
        {
            // Without a base name nothing is looked up. Setting Set, or hovering, before
            // BaseImageName leaves the current image in place.
            if (string.IsNullOrEmpty(_baseImageName)) return;
            // For example, base "startTimer", set and highlighted, looks up "startTimerSet_". If
            // that resource is missing "startTimer" is used, and if both are missing the image
            // stays as it was.
            var image = ButtonImages.ResourceManager.GetObject(_baseImageName + Suffixes[(int)State])
                        ?? ButtonImages.ResourceManager.GetObject(_baseImageName);
            if (image != null) BackgroundImage = (Image)image;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _highlighted = true;
            RefreshImage();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _highlighted = false;
            RefreshImage();
            base.OnMouseLeave(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            RefreshImage();
            base.OnEnabledChanged(e);
        }
    }
}
