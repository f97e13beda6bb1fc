/*
 * Shows one 16- or 32-bit device word as hex text plus up to eighteen labelled lamps, and tints
 * the text green when an esm byte reports the word active. Set chooses the mode and must run
 * before UpdateStatusName, which checks the name count against that mode and maps lamps to bits.
 * UpdateStatus then lights the lamps and colours the value, skipping any part whose input has not
 * changed. The last value and esm are kept so the control can redraw itself when it becomes
 * visible. The expand button raises Shrinked for whoever listens.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AlriNo
{
    public partial class UC16bitData : UserControl
    {
        /// <summary>
        /// Eighteen lamps in flow order; a 16-bit word uses the first sixteen, while in 32-bit mode
        /// only named bits get a lamp.
        /// </summary>
        UCStatusNode[] nodeStatus;
        /// <summary>
        /// In 32-bit mode, the bit number each lamp shows, or -1 when the lamp is unused.
        /// </summary>
        int[] bitnoNodes;

        public event EventHandler<EventArgs> Shrinked;

        bool bIsCmd;
        bool bIs32bitValue;

        public UC16bitData()
        {
            InitializeComponent();

            nodeStatus = new UCStatusNode[]{
                ucStatusNodeStatus00,
                ucStatusNodeStatus01,
                ucStatusNodeStatus02,
                ucStatusNodeStatus03,
                ucStatusNodeStatus04,
                ucStatusNodeStatus05,
                ucStatusNodeStatus06,
                ucStatusNodeStatus07,
                ucStatusNodeStatus08,
                ucStatusNodeStatus09,
                ucStatusNodeStatus10,
                ucStatusNodeStatus11,
                ucStatusNodeStatus12,
                ucStatusNodeStatus13,
                ucStatusNodeStatus14,
                ucStatusNodeStatus15,
                ucStatusNodeStatus16,
                ucStatusNodeStatus17,
            };

            bitnoNodes = new int[nodeStatus.Length];
        }

        uint value_backup = 0xFFFFFFFF;
        /// <summary>
        /// No byte equals 0xFFFF, so the first UpdateStatus always sets the colour, and the
        /// below-255 check in VisibleChanged stays false until a call has stored an esm.
        /// </summary>
        ushort esm_backup = 0xFFFF;

        /// <summary>
        /// Re-applies the stored value and esm with force when the control is shown, because
        /// UpdateStatus would otherwise skip them as unchanged.
        /// </summary>
        private void UC16bitData_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && esm_backup < 255)
                UpdateStatus(value_backup, (byte)esm_backup, true);
        }

        private void buttonExpand_Click(object sender, EventArgs e)
        {
            if (Shrinked != null) Shrinked(this, null);
        }

        public void Set(string title, bool bUp, bool bDown, bool b32bit)
        {
            // A down arrow marks a command word, which later gets a narrower esm test.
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

        public void UpdateStatusName(string[] bitsnames)
        {
            // A null list, or one without exactly 16 names for a 16-bit word or 32 for a 32-bit
            // word, blanks every caption and unmaps all bits; blank captions also hide each lamp
            // image.
            if (bitsnames == null || (bitsnames.Length != 32 && bIs32bitValue) || (bitsnames.Length != 16 && !bIs32bitValue))
            {
                foreach (UCStatusNode node in nodeStatus)
                    node.Caption = "";

                for (int i = 0; i < bitnoNodes.Length; i++)
                    bitnoNodes[i] = -1;
            }
            else
            {
                if (!bIs32bitValue)
                {
                    for (int i = 0; i < Math.Min(nodeStatus.Length, bitsnames.Length); i++)
                        nodeStatus[i].Caption = bitsnames[i];
                    for (int i = 0; i < nodeStatus.Length; i++)
                    {
                        // An 11-pixel top gap before lamp 8 sets the high byte apart from the low
                        // byte.
                        nodeStatus[i].Margin = new Padding(1, i == 8 ? 11 : 1, 1, 0);
                        nodeStatus[i].Visible = true;
                    }
                    // With 16 names, this hides lamps 16 and 17.
                    if (nodeStatus.Length > bitsnames.Length)
                    {
                        for (int i = bitsnames.Length; i < nodeStatus.Length; i++)
                        {
                            nodeStatus[i].Visible = false;
                        }
                    }
                }
                else
                {
                    // bReservedSkipped records that at least one bit named exactly "Reserved" was
                    // skipped since the last shown lamp, so the next shown lamp gets a gap; the
                    // match is case-sensitive.
                    bool bReservedSkipped = false;
                    for (int i = 0; i < bitnoNodes.Length; i++)
                        bitnoNodes[i] = -1;

                    // Example: names A, Reserved, Reserved, B for bits 0 to 3 give lamp 0 "00 A"
                    // with margin 1 and lamp 1 "03 B" with margin 11, so bitnoNodes starts 0, 3.
                    // Names past the eighteenth lamp are dropped.
                    int nodeidx = 0;
                    for (int i = 0; i < bitsnames.Length; i++)
                    {
                        if (nodeidx >= nodeStatus.Length)
                            break;
                        string sBitName = bitsnames[i];
                        if (sBitName.Equals("Reserved"))
                        {
                            if (!bReservedSkipped)
                                bReservedSkipped = true;
                        }
                        else
                        {
                            bitnoNodes[nodeidx] = i;
                            nodeStatus[nodeidx].Visible = true;
                            nodeStatus[nodeidx].Margin = new Padding(1, bReservedSkipped ? 11 : 1, 1, 0);
                            nodeStatus[nodeidx++].Caption = String.Format("{0:D2} {1}", i, sBitName);
                            bReservedSkipped = false;
                        }
                    }
                    // Hides the lamps left over after the last named bit.
                    for (; nodeidx < nodeStatus.Length; nodeidx++)
                    {
                        nodeStatus[nodeidx].Visible = false;
                    }
                }
            }

        }

        public void UpdateStatus(uint value, byte esm, bool bForce = false)
        {
            if (value_backup != value || bForce)
            {
                value_backup = value;
                if (!bIs32bitValue)
                {
                    // Lamp i follows bit i, and lamps 16 and 17 keep their state; for example,
                    // 0x0005 lights lamps 0 and 2.
                    for (int i = 0; i < 16; i++)
                    {
                        nodeStatus[i].Status = ((value >> i) & 1) != 0;
                    }
                    textBoxValue.Text = String.Format("0x{0:X4}", value);
                }
                else
                {
                    for (int i = 0; i < bitnoNodes.Length; i++)
                    {
                        // Each lamp tests the bit number that UpdateStatusName recorded for it.
                        nodeStatus[i].Status = ((value & (1 << bitnoNodes[i])) != 0);
                    }
                    textBoxValue.Text = String.Format("0x{0:X8}", value);
                }
            }

            if (esm_backup != esm || bForce)
            {
                esm_backup = esm;
                // A command word counts as active when esm bit 3 (mask 8) is set; a status word
                // counts when bit 2 or 3 (mask 12) is set. With esm 4, a status word lights but a
                // command word does not.
                bool bStatusOn = bIsCmd ? (esm & 8) != 0 : (esm & 12) != 0;
                textBoxValue.BackColor = bStatusOn ? Color.FromArgb(0xC0, 0xFF, 0xC0) : SystemColors.Control;
                labelValueTitle.Enabled = bStatusOn;
            }
        }
    }
}
