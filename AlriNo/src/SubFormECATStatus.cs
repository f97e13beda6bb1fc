/*
 * Shows a status view for one target device: four status fields, ten related-object rows, and four
 * 16-bit word panels that each switch between a full and a compact control. The constructor
 * gathers the related-object rows into arrays and hides them, subscribes the word panels' toggle
 * events, and fills the per-row value cache with sentinels. Load resets the cached field values,
 * sets the starting panel layout, then calls InitializeViewData followed by UpdateViewData. The
 * Update methods compare each incoming value with its cached copy and store it only when it
 * differs.
 */
using log4net;
using System;
using System.Windows.Forms;
using NetworkModule;

namespace AlriNo
{
    public partial class SubFormECATStatus : Form, ISubForm
    {
        /// <summary>
        /// Logger fetched by the name "UI", so its output follows whatever log4net configuration
        /// applies to that logger name.
        /// </summary>
        private readonly ILog m_UILogger;
        private readonly DeviceSPEED_EtherCAT m_TargetDevice;

        public SubFormECATStatus(DeviceSPEED_EtherCAT device)
        {
            InitializeComponent();

            m_UILogger = LogManager.GetLogger("UI");
            m_TargetDevice = device;

            // The three arrays are index-aligned: element i of each holds the icon, caption and
            // value box of row i, from row 0 at the top (y=17) to row 9 (y=260), so code filling a
            // row must use the same index in all three.
            picRelatedObjects = new PictureBox[] 
            {
                picReleateObject0, picReleateObject1, picReleateObject2, picReleateObject3, picReleateObject4,
                picReleateObject5, picReleateObject6, picReleateObject7, picReleateObject8, picReleateObject9
            };
            labelRelatedObjects = new Label[]
            {
                labelReleateObject0, labelReleateObject1, labelReleateObject2, labelReleateObject3, labelReleateObject4,
                labelReleateObject5, labelReleateObject6, labelReleateObject7, labelReleateObject8, labelReleateObject9
            };
            textRelatedObjects = new TextBox[]
            {
                textReleateObject0, textReleateObject1, textReleateObject2, textReleateObject3, textReleateObject4,
                textReleateObject5, textReleateObject6, textReleateObject7, textReleateObject8, textReleateObject9
            };
            // The designer leaves every row visible, so all ten are hidden here and a row shows
            // only once something sets it visible again.
            foreach (PictureBox pic in picRelatedObjects)
            {
                pic.Visible = false;
            }
            foreach (Label lb in labelRelatedObjects)
            {
                lb.Visible = false;
            }
            foreach (TextBox txt in textRelatedObjects)
            {
                txt.Visible = false;
            }

            // Only the full controls are wired for Shrinked and only the compact ones for
            // Expanded; each group shares one handler that finds its pair by sender, so a new word
            // panel needs a subscription here and a branch in both handlers.
            this.uC16bitDataControlWord.Shrinked += new EventHandler<EventArgs>(UC16bitData_Shrinked);
            this.uC16bitDataStatusWord.Shrinked += new EventHandler<EventArgs>(UC16bitData_Shrinked);
            this.uC16bitDataDigitalInput.Shrinked += new EventHandler<EventArgs>(UC16bitData_Shrinked);
            this.uC16bitDataDigitalOutput.Shrinked += new EventHandler<EventArgs>(UC16bitData_Shrinked);

            this.uC16bitDataControlWordMini.Expanded += new EventHandler<EventArgs>(UC16bitData_Expanded);
            this.uC16bitDataStatusWordMini.Expanded += new EventHandler<EventArgs>(UC16bitData_Expanded);
            this.uC16bitDataDigitalInputMini.Expanded += new EventHandler<EventArgs>(UC16bitData_Expanded);
            this.uC16bitDataDigitalOutputMini.Expanded += new EventHandler<EventArgs>(UC16bitData_Expanded);

            // One cached value per value box, sized from textRelatedObjects so it always has ten
            // entries; int.MaxValue marks a row as never shown, so the first real value compares
            // as different.
            this.valueRelatedObjects_backup = new int[textRelatedObjects.Length];
            for (int x = 0; x < textRelatedObjects.Length; x++)
            {
                this.valueRelatedObjects_backup[x] = int.MaxValue;
            }

            // Tooltips on this form appear after 100 ms of hovering.
            this.toolTipECAT.InitialDelay = 100;
        }

        private PictureBox[] picRelatedObjects;
        private Label[] labelRelatedObjects;
        private TextBox[] textRelatedObjects;

        /// <summary>
        /// Last values seen by the Update methods; these zeros are replaced with sentinels in Load
        /// before any update runs.
        /// </summary>
        byte alstatus_backup = 0;
        sbyte modeofop_backup = 0;
        sbyte modeofopdp_backup = 0;
        UInt16 errorcode_backup = 0;
        byte ecat_state_machine_backup = 0;


        private int[] valueRelatedObjects_backup;

        #region Event Receiver

        private void SubFormECATStatus_Load(object sender, EventArgs e)
        {
            // Each cache is reset to the largest value of its type (byte 0xFF, sbyte 0x7F = 127,
            // UInt16 0xFFFF), so any other incoming value counts as a change; for example an error
            // code of 0 differs from 0xFFFF and is stored on the first update after each load.
            alstatus_backup = 0xFF;
            modeofop_backup = 0x7F;
            modeofopdp_backup = 0x7F;
            errorcode_backup = 0xFFFF;
            ecat_state_machine_backup = 0xFF;

            // Starting layout: control and status words full, digital input and output compact;
            // because the panel flows top-down, hidden controls leave no gap.
            this.uC16bitDataControlWord.Visible = true;
            this.uC16bitDataControlWordMini.Visible = false;
            this.uC16bitDataStatusWord.Visible = true;
            this.uC16bitDataStatusWordMini.Visible = false;
            this.uC16bitDataDigitalInput.Visible = false;
            this.uC16bitDataDigitalInputMini.Visible = true;
            this.uC16bitDataDigitalOutput.Visible = false;
            this.uC16bitDataDigitalOutputMini.Visible = true;

            // Initialization runs before the first update so the update works on a prepared view.
            InitializeViewData();
            UpdateViewData();
        }

        /// <summary>
        /// Hides the full control that raised the event and shows its compact partner; a sender
        /// that matches none of the four is ignored.
        /// </summary>
        void UC16bitData_Shrinked(object sender, EventArgs e)
        {
            if (sender == this.uC16bitDataControlWord)
            {
                this.uC16bitDataControlWord.Visible = false;
                this.uC16bitDataControlWordMini.Visible = true;
            }
            else if (sender == this.uC16bitDataStatusWord)
            {
                this.uC16bitDataStatusWord.Visible = false;
                this.uC16bitDataStatusWordMini.Visible = true;
            }
            else if (sender == this.uC16bitDataDigitalInput)
            {
                this.uC16bitDataDigitalInput.Visible = false;
                this.uC16bitDataDigitalInputMini.Visible = true;
            }
            else if (sender == this.uC16bitDataDigitalOutput)
            {
                this.uC16bitDataDigitalOutput.Visible = false;
                this.uC16bitDataDigitalOutputMini.Visible = true;
            }
        }

        /// <summary>
        /// Mirror of the shrink handler: hides the compact control that raised the event and shows
        /// its full partner.
        /// </summary>
        void UC16bitData_Expanded(object sender, EventArgs e)
        {
            if (sender == this.uC16bitDataControlWordMini)
            {
                this.uC16bitDataControlWordMini.Visible = false;
                this.uC16bitDataControlWord.Visible = true;
            }
            else if (sender == this.uC16bitDataStatusWordMini)
            {
                this.uC16bitDataStatusWordMini.Visible = false;
                this.uC16bitDataStatusWord.Visible = true;
            }
            else if (sender == this.uC16bitDataDigitalInputMini)
            {
                this.uC16bitDataDigitalInputMini.Visible = false;
                this.uC16bitDataDigitalInput.Visible = true;
            }
            else if (sender == this.uC16bitDataDigitalOutputMini)
            {
                this.uC16bitDataDigitalOutputMini.Visible = false;
                this.uC16bitDataDigitalOutput.Visible = true;
            }
        }

        #endregion


        #region ISubForm Methods
        public void InitializeViewData()
        {
        }

        public void UpdateViewData()
        {

        }
        public void CyclicUpdateViewData()
        {

        }
        public void CloseView()
        {
        }
        #endregion


        private void InitializeRelatedObjectsInfo()
        {
        }

        /// <summary>
        /// Stores alstatus only when it differs from the cache, so repeated equal values leave the
        /// cache untouched.
        /// </summary>
        private void UpdateECATStateMachine(byte alstatus)
        {
            if (this.alstatus_backup != alstatus)
            {
                alstatus_backup = alstatus;
            }
        }

        private void UpdateECATSynchronization(byte esm, byte synctype)
        {
        }

        private void UpdateModeofOperation(
            byte esm,
            sbyte mode,
            sbyte modedp
            )
        {
        }

        private void UpdateErrorCode(
            byte esm,
            UInt16 errorcode
            )
        {
            // Same change check as the state handler; after Load, any code other than 0xFFFF is
            // stored on its first arrival.
            if (this.errorcode_backup != errorcode)
            {
                this.errorcode_backup = errorcode;
            }
        }
    }
}
