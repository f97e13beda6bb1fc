/*
 * Shows a drive's two-port link, loop and communication flags as green or white bullets and ten
 * short counters as text. Loading the window sets the device's bUpdateECATNetworkStatus flag and
 * closing it clears the flag. CyclicUpdateViewData does nothing unless that flag is set and the
 * device is connected. When it runs, it compares each device value with a cached copy in this form
 * and touches only the controls whose value changed.
 */
using System;
using System.Windows.Forms;
using NetworkModule;
using log4net;

namespace AlriNo
{
    public partial class SubFormEtherCATNetworkStatus : Form, ISubForm
    {
        // Logger, UI 로그를 남긴다.
        readonly ILog m_UILogger;

        /// <summary>
        /// The device being viewed, fixed at construction; the form's load and close handlers write
        /// its bUpdateECATNetworkStatus flag.
        /// </summary>
        readonly DeviceSPEED_EtherCAT m_TargetDevice;

        /// <summary>
        /// Last-shown indicator states, starting at false. An indicator whose device value is still
        /// false on the first pass is never assigned an image, so it keeps the image set by
        /// InitializeComponent.
        /// </summary>
        bool m_bPort0Link = false;
        bool m_bPort0Loop = false;
        bool m_bPort0Comm = false;
        bool m_bPort1Link = false;
        bool m_bPort1Loop = false;
        bool m_bPort1Comm = false;

        /// <summary>
        /// Last-shown counters start at short.MinValue so the first refresh always writes them. For
        /// example, a device reporting 0 differs from -32768, and "0" is written to the box. A box
        /// stays at its designer text only while the device itself reports -32768.
        /// </summary>
        short m_bPort0Forwarded = short.MinValue;
        short m_bPort0Invalid = short.MinValue;
        short m_bPort0RxError = short.MinValue;
        short m_bPort0LostLink = short.MinValue;

        short m_bPort1Forwarded = short.MinValue;
        short m_bPort1Invalid = short.MinValue;
        short m_bPort1RxError = short.MinValue;
        short m_bPort1LostLink = short.MinValue;

        /// <summary>
        /// The two processing-unit counters fill text boxes 4 and 5, between the port 0 boxes (0 to
        /// 3) and the port 1 boxes (6 to 9).
        /// </summary>
        short m_bEPUPUE = short.MinValue;
        short m_bEPUPDIError = short.MinValue;

        public SubFormEtherCATNetworkStatus(DeviceSPEED_EtherCAT device)
        {
            InitializeComponent();

            m_UILogger = LogManager.GetLogger("UI");
            m_TargetDevice = device;
        }

        private void SubFormEtherCATNetworkStatus_Load(object sender, EventArgs e)
        {
            // The flag is set before StartInitialLoading, so cyclic refreshes take effect from the
            // moment the window has loaded.
            m_TargetDevice.bUpdateECATNetworkStatus = true;

            InitializeViewData();
            StartInitialLoading();
        }

        private void SubFormEtherCATNetworkStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only clears the device flag; the cached values and controls are left as they
            // are.
            CloseView();
        }

        public void InitializeViewData()
        {
        }

        public void StartInitialLoading()
        {
            // UpdateViewData has an empty body, so the initial load paints nothing; the first
            // device values appear through CyclicUpdateViewData.
            UpdateViewData();
        }

        public void DeviceLoadingComplete(object sender, EventArgs e)
        {
        }

        public void UpdateViewData()
        {
        }

        public void CyclicUpdateViewData()
        {
            // While the device is disconnected or the flag is clear, every control keeps the last
            // value it showed.
            if (m_TargetDevice.IsConnected && m_TargetDevice.bUpdateECATNetworkStatus)
            {
                if (m_bPort0Link != m_TargetDevice.Port0Status.Link)
                {
                    m_bPort0Link = m_TargetDevice.Port0Status.Link;
                    // A true flag shows the green bullet and a false flag shows the white one; the
                    // same rule applies to all six indicators.
                    pictureBoxPort0Link.Image = m_bPort0Link ? Properties.Resources.bullet_green : Properties.Resources.bullet_white;
                }

                if (m_bPort0Loop != m_TargetDevice.Port0Status.Loop)
                {
                    m_bPort0Loop = m_TargetDevice.Port0Status.Loop;
                    pictureBoxPort0Loop.Image = m_bPort0Loop ? Properties.Resources.bullet_green : Properties.Resources.bullet_white;
                }

                if (m_bPort0Comm != m_TargetDevice.Port0Status.Comm)
                {
                    m_bPort0Comm = m_TargetDevice.Port0Status.Comm;
                    pictureBoxPort0Comm.Image = m_bPort0Comm ? Properties.Resources.bullet_green : Properties.Resources.bullet_white;
                }

                if (m_bPort1Link != m_TargetDevice.Port1Status.Link)
                {
                    m_bPort1Link = m_TargetDevice.Port1Status.Link;
                    pictureBoxPort1Link.Image = m_bPort1Link ? Properties.Resources.bullet_green : Properties.Resources.bullet_white;
                }

                if (m_bPort1Loop != m_TargetDevice.Port1Status.Loop)
                {
                    m_bPort1Loop = m_TargetDevice.Port1Status.Loop;
                    pictureBoxPort1Loop.Image = m_bPort1Loop ? Properties.Resources.bullet_green : Properties.Resources.bullet_white;
                }

                if (m_bPort1Comm != m_TargetDevice.Port1Status.Comm)
                {
                    m_bPort1Comm = m_TargetDevice.Port1Status.Comm;
                    pictureBoxPort1Comm.Image = m_bPort1Comm ? Properties.Resources.bullet_green : Properties.Resources.bullet_white;
                }

                // Each counter is cached before its text is set, so an unchanged value costs only
                // a comparison on later cycles.
                if (m_bPort0Forwarded != m_TargetDevice.Port0Status.Fowarded)
                {
                    m_bPort0Forwarded = m_TargetDevice.Port0Status.Fowarded;
                    // The short is written with its sign, so a negative device value such as -5
                    // appears as "-5".
                    textBoxErrorCounter0.Text = m_bPort0Forwarded.ToString();
                }

                if (m_bPort0Invalid != m_TargetDevice.Port0Status.Invalid)
                {
                    m_bPort0Invalid = m_TargetDevice.Port0Status.Invalid;
                    textBoxErrorCounter1.Text = m_bPort0Invalid.ToString();
                }

                if (m_bPort0RxError != m_TargetDevice.Port0Status.RxError)
                {
                    m_bPort0RxError = m_TargetDevice.Port0Status.RxError;
                    textBoxErrorCounter2.Text = m_bPort0RxError.ToString();
                }

                if (m_bPort0LostLink != m_TargetDevice.Port0Status.LinkLost)
                {
                    m_bPort0LostLink = m_TargetDevice.Port0Status.LinkLost;
                    textBoxErrorCounter3.Text = m_bPort0LostLink.ToString();
                }

                if (m_bEPUPUE != m_TargetDevice.PUEStatus_EPUError)
                {
                    m_bEPUPUE = m_TargetDevice.PUEStatus_EPUError;
                    textBoxErrorCounter4.Text = m_bEPUPUE.ToString();
                }

                if (m_bEPUPDIError != m_TargetDevice.PUEStatus_PDIError)
                {
                    m_bEPUPDIError = m_TargetDevice.PUEStatus_PDIError;
                    textBoxErrorCounter5.Text = m_bEPUPDIError.ToString();
                }

                if (m_bPort1Forwarded != m_TargetDevice.Port1Status.Fowarded)
                {
                    m_bPort1Forwarded = m_TargetDevice.Port1Status.Fowarded;
                    textBoxErrorCounter6.Text = m_bPort1Forwarded.ToString();
                }

                if (m_bPort1Invalid != m_TargetDevice.Port1Status.Invalid)
                {
                    m_bPort1Invalid = m_TargetDevice.Port1Status.Invalid;
                    textBoxErrorCounter7.Text = m_bPort1Invalid.ToString();
                }

                if (m_bPort1RxError != m_TargetDevice.Port1Status.RxError)
                {
                    m_bPort1RxError = m_TargetDevice.Port1Status.RxError;
                    textBoxErrorCounter8.Text = m_bPort1RxError.ToString();
                }

                if (m_bPort1LostLink != m_TargetDevice.Port1Status.LinkLost)
                {
                    m_bPort1LostLink = m_TargetDevice.Port1Status.LinkLost;
                    textBoxErrorCounter9.Text = m_bPort1LostLink.ToString();
                }
            }
        }

        public void CloseView()
        {
            // After this runs, CyclicUpdateViewData returns without changes even while the device
            // stays connected.
            m_TargetDevice.bUpdateECATNetworkStatus = false;
        }
    }
}
