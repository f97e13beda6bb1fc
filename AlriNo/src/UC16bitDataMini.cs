/*
 * Compact form of the word display: it shows only the hex value, tinted green when the esm byte
 * reports the word active, and raises Expanded when its button is pressed. Set must run before
 * UpdateStatus so the digit width and esm test are chosen. The last inputs are kept so the control
 * can redraw itself when shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AlriNo
{
    public partial class UC16bitDataMini : UserControl
    {
        bool bIsCmd;
        bool bIs32bitValue;

        public event EventHandler<EventArgs> Expanded;

        public UC16bitDataMini()
        {
            InitializeComponent();
        }

        uint value_backup = 0xFFFFFFFF;
        /// <summary>
        /// No byte equals 0xFFFF, so the first UpdateStatus always sets the colour, and
        /// VisibleChanged waits until an esm below 255 has been stored.
        /// </summary>
        ushort esm_backup = 0xFFFF;

        private void UC16bitDataMini_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && esm_backup < 255)
                UpdateStatus(value_backup, (byte)esm_backup, true);
        }

        private void buttonExpand_Click(object sender, EventArgs e)
        {
            if (Expanded != null) Expanded(this, null);
        }

        public void Set(string title, bool bUp, bool bDown, bool b32bit)
        {
            bIsCmd = bDown;
            bIs32bitValue = b32bit;
            groupBoxValue.Text = title;
            if (bUp)
                picObject.Image = AlriNo.Properties.Resources.UP_16x16;
            else if (bDown)
                picObject.Image = AlriNo.Properties.Resources.DOWN_16x16;
            else
                picObject.Image = null;
        }

        public void UpdateStatus(uint value, byte esm, bool bForce = false)
        {
            if (value_backup != value || bForce)
            {
                value_backup = value;
                if (!bIs32bitValue)
                {
                    // Prints four hex digits, such as 0x0012; the 32-bit branch pads to eight,
                    // such as 0x00000012.
                    textBoxValue.Text = String.Format("0x{0:X4}", value);
                }
                else
                {
                    textBoxValue.Text = String.Format("0x{0:X8}", value);
                }
            }

            if (esm_backup != esm || bForce)
            {
                esm_backup = esm;
                // Uses the same test as the large view: mask 8 for command words, mask 12 for
                // status words.
                bool bStatusOn = bIsCmd ? (esm & 8) != 0 : (esm & 12) != 0;
                textBoxValue.BackColor = bStatusOn ? Color.FromArgb(0xC0, 0xFF, 0xC0) : SystemColors.Control;
                labelValueTitle.Enabled = bStatusOn;
            }
        }
    }
}
