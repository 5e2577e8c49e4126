/*
 * Turns a plain button into an image-based check box. Each click flips the state, and every state
 * assignment swaps in the on or off image and raises CheckedChanged. Hovering shows a separate
 * image, but SetImage picks the window region from the current checked state, not from the image
 * being shown.
 */
using r = Sims3Launcher.Properties.Resources;

namespace Sims3Launcher.UI.Controls
{
    public class TSLCheckButton : System.Windows.Forms.Button
    {
        #region Constructors

        public TSLCheckButton()
        {
            MouseEnter += new System.EventHandler(OnMouseEnter);
            MouseLeave += new System.EventHandler(OnMouseLeave);
            MouseClick += new System.Windows.Forms.MouseEventHandler(OnMouseClick);
            
        }

        #endregion

        #region Properties

        /// <summary>
        /// Indeterminate reads as false here, so the first click from the initial Indeterminate
        /// state makes the button Checked.
        /// </summary>
        public bool Checked
        {
            get { return mCheckState == System.Windows.Forms.CheckState.Checked; }
            set {CheckState =(value? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked); }
        }

        public System.Windows.Forms.CheckState CheckState
        {
            get { return mCheckState; }
            set 
            { 
                mCheckState = value;
                if (mCheckState == System.Windows.Forms.CheckState.Checked)
                {
                    SetImage(r.launcher_check_on);
                }
                else
                {
                    SetImage(r.launcher_check_off);
                }
                
                // Raised on every assignment, even when the new state equals the old one.
                if (m_CheckedChanged != null)
                    m_CheckedChanged(this, new System.EventArgs());
            }
        }

        #endregion

        #region Event Handlers

        private void OnMouseClick(object sender, System.EventArgs e)
        {
            Checked = !Checked;
        }

        /// <summary>
        /// Public, so callers can pass any image, but the region still follows Checked. The hover
        /// image therefore gets the on or off region.
        /// </summary>
        public void SetImage(System.Drawing.Image img)
        {
            Image = img;
            if (Checked)
            {
                Utils.SetRegion(this, AppManager.RegionId.kRegion_CheckBoxOn);
            }
            else
            {
                Utils.SetRegion(this, AppManager.RegionId.kRegion_CheckBoxOff);
            }
        }

        private void OnMouseEnter(object sender, System.EventArgs e)
        {
            SetImage(r.launcher_check_over);
        }

        /// <summary>
        /// Restores the image for the current state, undoing the hover image set on enter.
        /// </summary>
        private void OnMouseLeave(object sender, System.EventArgs e)
        {
            if (Checked)
                SetImage(r.launcher_check_on);
            else
                SetImage(r.launcher_check_off);
        }

        #endregion

        #region Events

        public new event System.EventHandler CheckedChanged
        {
            // Lock-free add: combines the handler with the value that was read, and retries if
            // another thread replaced the field between the read and CompareExchange.
            add
            {
                System.EventHandler new_handler = m_CheckedChanged;
                System.EventHandler comparand;
                do
                {
                    comparand = new_handler;
                    new_handler = System.Threading.Interlocked.CompareExchange(ref m_CheckedChanged, comparand + value, comparand);
                } while (comparand != new_handler);
            }
            // Same retry loop for removal. Removing a handler that is not present leaves the
            // delegate unchanged.
            remove
            {
                System.EventHandler new_handler = m_CheckedChanged;
                System.EventHandler comparand;
                do
                {
                    comparand = new_handler;
                    new_handler = System.Threading.Interlocked.CompareExchange(ref m_CheckedChanged, comparand - value, comparand);
                    
                } while (comparand != new_handler);
            }
        }

        #endregion

        #region Data

        System.EventHandler m_CheckedChanged;
        /// <summary>
        /// Starts Indeterminate, and the constructor sets no image, so the button shows no check
        /// image until the state is first assigned or the mouse enters.
        /// </summary>
        System.Windows.Forms.CheckState mCheckState = System.Windows.Forms.CheckState.Indeterminate;
        
        #endregion
    }
}
