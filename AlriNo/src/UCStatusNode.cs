/*
 * Draws one lamp with a caption, using a red bullet for a set bit and a white one for a clear bit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlriNo
{
    public partial class UCStatusNode : UserControl
    {
        bool m_ON;
        public UCStatusNode()
        {
            InitializeComponent();
        }

        public bool Status
        {
            get { return m_ON; }
            set
            {
                // The image is swapped only when the state actually changes.
                if (m_ON != value)
                {
                    m_ON = value;
                    pictureBoxStatus.Image = value ? AlriNo.Properties.Resources.bullet_red : AlriNo.Properties.Resources.bullet_white;
                }
            }
        }

        public string Caption
        {
            set
            {
                labelName.Text = value;
                // Only the exact lowercase "reserved" greys out the label, and an empty caption
                // hides the bullet.
                labelName.Enabled = !value.Equals("reserved");
                pictureBoxStatus.Visible = value.Length > 0;
            }
        }
    }
}
