/*
 * Shows the live fieldbus status of one drive: the state machine, the sync type, the operating
 * mode, the error code, up to ten mode-specific object values and up to four bit panels. Load
 * resets the cached values and asks the device to load its objects, and the callback or the
 * completion event then rebuilds the rows for the current mode. CyclicUpdateViewData is the
 * periodic entry point. Each Update method compares the new value with a cached backup and touches
 * controls only when it differs. A mode change only raises a flag, so the rebuild runs inside the
 * next cyclic call.
 */
using AlriNo.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using NetworkModule;

namespace AlriNo
{
	public class SubFormEtherCATMonitor : Form, ISubForm
	{
		/// <summary>
		/// Fetched in the constructor but not written to anywhere in this class.
		/// </summary>
		private readonly ILog m_UILogger;

		/// <summary>
		/// The device is passed in, not owned; the form only subscribes to its events and reads its
		/// status properties.
		/// </summary>
		private readonly DeviceSPEED_EtherCAT m_TargetDevice;

		/// <summary>
		/// Last AL status drawn; byte.MaxValue makes the next UpdateECATStateMachine call redraw.
		/// </summary>
		private byte alstatus_backup;

		private sbyte modeofop_backup;

		/// <summary>
		/// Last mode-of-operation-display value drawn; it is compared together with
		/// modeofop_backup, so a change in either one redraws the mode label.
		/// </summary>
		private sbyte modeofopdp_backup;

		private ushort errorcode_backup;

		/// <summary>
		/// State machine value from the previous cyclic pass; UpdateECATSynchronization compares
		/// against it before CyclicUpdateViewData overwrites it at the end of the pass.
		/// </summary>
		private byte ecat_state_machine_backup;

		private PictureBox[] picRelatedObjects;

		private Label[] labelRelatedObjects;

		private TextBox[] textRelatedObjects;

		/// <summary>
		/// Last value written into each related-object text box, indexed like textRelatedObjects;
		/// int.MaxValue is the starting sentinel.
		/// </summary>
		private int[] valueRelatedObjects_backup;

		/// <summary>
		/// Per bit slot, true means the full panel is shown and false means the mini panel; this
		/// preference survives mode changes.
		/// </summary>
		private bool[] m_bBitStatusDisplay = new bool[4];

		/// <summary>
		/// Set by the device's mode event and cleared by CyclicUpdateViewData when it rebuilds the
		/// rows.
		/// </summary>
		private bool m_bModeofOperationChanged;

		private System.ComponentModel.IContainer components;

		private GroupBox groupBoxECATStateMachine;

		private Label labelStateMachine;

		private GroupBox groupBoxSync;

		private Label labelSync;

		private GroupBox groupBoxModeOfOp;

		private Label labelMode;

		private GroupBox groupBoxErrorCode;

		private GroupBox groupBoxRelateObjects;

		private UC16bitData uCBitStatus0;

		private UC16bitData uCBitStatus1;

		private UC16bitData uCBitStatus2;

		private UC16bitData uCBitStatus3;

		private UC16bitDataMini uCBitStatusMini0;

		private UC16bitDataMini uCBitStatusMini1;

		private UC16bitDataMini uCBitStatusMini2;

		private UC16bitDataMini uCBitStatusMini3;

		private TextBox textReleateObject0;

		private Label labelReleateObject0;

		private PictureBox picReleateObject0;

		private TextBox textReleateObject9;

		private TextBox textReleateObject8;

		private TextBox textReleateObject7;

		private TextBox textReleateObject6;

		private TextBox textReleateObject5;

		private TextBox textReleateObject4;

		private TextBox textReleateObject3;

		private TextBox textReleateObject2;

		private TextBox textReleateObject1;

		private Label labelReleateObject9;

		private Label labelReleateObject8;

		private Label labelReleateObject7;

		private Label labelReleateObject6;

		private Label labelReleateObject5;

		private Label labelReleateObject4;

		private Label labelReleateObject3;

		private Label labelReleateObject2;

		private Label labelReleateObject1;

		private PictureBox picReleateObject9;

		private PictureBox picReleateObject8;

		private PictureBox picReleateObject7;

		private PictureBox picReleateObject6;

		private PictureBox picReleateObject5;

		private PictureBox picReleateObject4;

		private PictureBox picReleateObject3;

		private PictureBox picReleateObject2;

		private PictureBox picReleateObject1;

		private ToolTip toolTipECAT;

		private FlowLayoutPanel flowLayoutPanel1;

		private TextBox textBoxErrorCode;

		public SubFormEtherCATMonitor(DeviceSPEED_EtherCAT device)
		{
			InitializeComponent();
			m_UILogger = LogManager.GetLogger("UI");
			m_TargetDevice = device;
			m_TargetDevice.EtherCATObjectLoadingComplete += DeviceLoadingComplete;
			m_TargetDevice.ModeOfOperationDisplayChanged += ModeOfOperationDisplayChanged;
			// These arrays must be built after InitializeComponent, because the designer fields
			// are null until then; index k in each array is row k of the related-object box.
			picRelatedObjects = new PictureBox[10] { picReleateObject0, picReleateObject1, picReleateObject2, picReleateObject3, picReleateObject4, picReleateObject5, picReleateObject6, picReleateObject7, picReleateObject8, picReleateObject9 };
			labelRelatedObjects = new Label[10] { labelReleateObject0, labelReleateObject1, labelReleateObject2, labelReleateObject3, labelReleateObject4, labelReleateObject5, labelReleateObject6, labelReleateObject7, labelReleateObject8, labelReleateObject9 };
			textRelatedObjects = new TextBox[10] { textReleateObject0, textReleateObject1, textReleateObject2, textReleateObject3, textReleateObject4, textReleateObject5, textReleateObject6, textReleateObject7, textReleateObject8, textReleateObject9 };
			// All rows start hidden; ChangeModeofOperation reveals only as many as the current
			// mode defines.
			foreach (PictureBox pic in picRelatedObjects)
			{
				pic.Visible = false;
			}
			foreach (Label label in labelRelatedObjects)
			{
				label.Visible = false;
			}
			foreach (TextBox textBox in textRelatedObjects)
			{
				textBox.Visible = false;
			}
			uCBitStatus0.Shrinked += UCBitStatus_Shrinked;
			uCBitStatus1.Shrinked += UCBitStatus_Shrinked;
			uCBitStatus2.Shrinked += UCBitStatus_Shrinked;
			uCBitStatus3.Shrinked += UCBitStatus_Shrinked;
			// A mini panel's Expanded event is routed to UCBitStatusMini_Shrinked, which swaps
			// back to the full panel.
			uCBitStatusMini0.Expanded += UCBitStatusMini_Shrinked;
			uCBitStatusMini1.Expanded += UCBitStatusMini_Shrinked;
			uCBitStatusMini2.Expanded += UCBitStatusMini_Shrinked;
			uCBitStatusMini3.Expanded += UCBitStatusMini_Shrinked;
			// Every slot gets the sentinel, so the first UpdateRelativeObjects pass writes each
			// row's text.
			valueRelatedObjects_backup = new int[textRelatedObjects.Length];
			for (int j = 0; j < textRelatedObjects.Length; j++)
			{
				valueRelatedObjects_backup[j] = int.MaxValue;
			}
			// Slots 0 and 1 start expanded and slots 2 and 3 start collapsed, matching the
			// visibility set in InitializeViewData.
			m_bBitStatusDisplay[0] = true;
			m_bBitStatusDisplay[1] = true;
			m_bBitStatusDisplay[2] = false;
			m_bBitStatusDisplay[3] = false;
			toolTipECAT.InitialDelay = 100;
		}

		private void SubFormEtherCATMonitor_Load(object sender, EventArgs e)
		{
			// The caches are reset before loading starts, so the first cyclic pass after loading
			// redraws every label.
			InitializeViewData();
			StartInitialLoading();
		}

		private void SubFormEtherCATMonitor_FormClosing(object sender, FormClosingEventArgs e)
		{
			CloseView();
		}

		/// <summary>
		/// Resets every cached value to its type's maximum so that any real reading counts as a
		/// change. It also restores the default full or mini layout of the bit panels without
		/// touching m_bBitStatusDisplay.
		/// </summary>
		public void InitializeViewData()
		{
			alstatus_backup = byte.MaxValue;
			modeofop_backup = sbyte.MaxValue;
			modeofopdp_backup = sbyte.MaxValue;
			errorcode_backup = ushort.MaxValue;
			ecat_state_machine_backup = byte.MaxValue;
			uCBitStatus0.Visible = true;
			uCBitStatusMini0.Visible = false;
			uCBitStatus1.Visible = true;
			uCBitStatusMini1.Visible = false;
			uCBitStatus2.Visible = false;
			uCBitStatusMini2.Visible = true;
			uCBitStatus3.Visible = false;
			uCBitStatusMini3.Visible = true;
		}

		public void StartInitialLoading()
		{
			// UpdateViewData is handed to the device as a callback; DeviceLoadingComplete reaches
			// the same rebuild through the completion event.
			m_TargetDevice.StartLoadEtherCATObject(UpdateViewData, false);
		}

		public void DeviceLoadingComplete(object sender, EventArgs e)
		{
			UpdateViewData();
		}

		public void UpdateViewData()
		{
			ChangeModeofOperation();
		}

		/// <summary>
		/// Each step redraws only what changed. The bit panels, however, receive their values on
		/// every connected pass. A pending mode change is applied first, so rows hidden or added by
		/// the rebuild are in place before values are written into them. While the device is
		/// disconnected, the displayed values stay as they were.
		/// </summary>
		public void CyclicUpdateViewData()
		{
			if (m_bModeofOperationChanged)
			{
				m_bModeofOperationChanged = false;
				ChangeModeofOperation();
			}
			if (m_TargetDevice.IsConnected)
			{
				UpdateECATStateMachine(m_TargetDevice.ECAT_AlStatus);
				UpdateECATSynchronization(m_TargetDevice.Status_ESM, m_TargetDevice.Status_SyncType);
				UpdateModeofOperation(m_TargetDevice.Status_ESM, m_TargetDevice.ECAT_ModeofOperation, m_TargetDevice.ECAT_ModeofOperationDisplay);
				UpdateErrorCode(m_TargetDevice.Status_ESM, m_TargetDevice.ECAT_ErrorCode);
				UpdateRelativeObjects(m_TargetDevice.Status_ESM, m_TargetDevice.RelativeObjectList);
				// Each index is guarded by the list's length, so a device reporting fewer than
				// four bit objects leaves the higher slots untouched.
				if (m_TargetDevice.BitObjectList.Length != 0)
				{
					uCBitStatus0.UpdateStatus((uint)m_TargetDevice.BitObjectList[0].Value, m_TargetDevice.Status_ESM, false);
					uCBitStatusMini0.UpdateStatus((uint)m_TargetDevice.BitObjectList[0].Value, m_TargetDevice.Status_ESM, false);
				}
				if (m_TargetDevice.BitObjectList.Length > 1)
				{
					uCBitStatus1.UpdateStatus((uint)m_TargetDevice.BitObjectList[1].Value, m_TargetDevice.Status_ESM, false);
					uCBitStatusMini1.UpdateStatus((uint)m_TargetDevice.BitObjectList[1].Value, m_TargetDevice.Status_ESM, false);
				}
				if (m_TargetDevice.BitObjectList.Length > 2)
				{
					uCBitStatus2.UpdateStatus((uint)m_TargetDevice.BitObjectList[2].Value, m_TargetDevice.Status_ESM, false);
					uCBitStatusMini2.UpdateStatus((uint)m_TargetDevice.BitObjectList[2].Value, m_TargetDevice.Status_ESM, false);
				}
				if (m_TargetDevice.BitObjectList.Length > 3)
				{
					uCBitStatus3.UpdateStatus((uint)m_TargetDevice.BitObjectList[3].Value, m_TargetDevice.Status_ESM, false);
					uCBitStatusMini3.UpdateStatus((uint)m_TargetDevice.BitObjectList[3].Value, m_TargetDevice.Status_ESM, false);
				}
				// This has to stay after UpdateECATSynchronization, because that method compares
				// the new state against the previous pass's value stored here.
				ecat_state_machine_backup = m_TargetDevice.Status_ESM;
			}
		}

		public void CloseView()
		{
			// The device holds delegates to this form through these events, so removing them stops
			// it from calling into a closed form.
			m_TargetDevice.EtherCATObjectLoadingComplete -= DeviceLoadingComplete;
			m_TargetDevice.ModeOfOperationDisplayChanged -= ModeOfOperationDisplayChanged;
		}

		/// <summary>
		/// Collapsing a full panel records the preference and shows its mini twin in the same flow
		/// position. An unknown sender changes nothing.
		/// </summary>
		private void UCBitStatus_Shrinked(object sender, EventArgs e)
		{
			if (sender == uCBitStatus0)
			{
				m_bBitStatusDisplay[0] = false;
				uCBitStatus0.Visible = false;
				uCBitStatusMini0.Visible = true;
			}
			else if (sender == uCBitStatus1)
			{
				m_bBitStatusDisplay[1] = false;
				uCBitStatus1.Visible = false;
				uCBitStatusMini1.Visible = true;
			}
			else if (sender == uCBitStatus2)
			{
				m_bBitStatusDisplay[2] = false;
				uCBitStatus2.Visible = false;
				uCBitStatusMini2.Visible = true;
			}
			else if (sender == uCBitStatus3)
			{
				m_bBitStatusDisplay[3] = false;
				uCBitStatus3.Visible = false;
				uCBitStatusMini3.Visible = true;
			}
		}

		private void UCBitStatusMini_Shrinked(object sender, EventArgs e)
		{
			if (sender == uCBitStatusMini0)
			{
				m_bBitStatusDisplay[0] = true;
				uCBitStatusMini0.Visible = false;
				uCBitStatus0.Visible = true;
			}
			else if (sender == uCBitStatusMini1)
			{
				m_bBitStatusDisplay[1] = true;
				uCBitStatusMini1.Visible = false;
				uCBitStatus1.Visible = true;
			}
			else if (sender == uCBitStatusMini2)
			{
				m_bBitStatusDisplay[2] = true;
				uCBitStatusMini2.Visible = false;
				uCBitStatus2.Visible = true;
			}
			else if (sender == uCBitStatusMini3)
			{
				m_bBitStatusDisplay[3] = true;
				uCBitStatusMini3.Visible = false;
				uCBitStatus3.Visible = true;
			}
		}

		private void ModeOfOperationDisplayChanged(object sender, EventArgs e)
		{
			m_bModeofOperationChanged = true;
		}

		/// <summary>
		/// Only the low four bits pick the state name. For example, 0x12 has low nibble 2, so it
		/// shows Pre-Operational, and bit 0x10 is set, so the text turns red. Bootstrap is the
		/// low-nibble value 3. Any other value shows the whole byte in hex on the default
		/// background.
		/// </summary>
		private void UpdateECATStateMachine(byte alstatus)
		{
			if (alstatus_backup == alstatus)
			{
				return;
			}
			alstatus_backup = alstatus;
			switch (alstatus & 0xFu)
			{
			case 1:
				labelStateMachine.Text = "Init";
				labelStateMachine.BackColor = Color.Silver;
				break;
			case 2:
				labelStateMachine.Text = "Pre-Operational";
				labelStateMachine.BackColor = Color.Yellow;
				break;
			case 4:
				labelStateMachine.Text = "Safe-Operational";
				labelStateMachine.BackColor = Color.Orange;
				break;
			case 8:
				labelStateMachine.Text = "Operational";
				labelStateMachine.BackColor = Color.PaleGreen;
				break;
			case 3:
				labelStateMachine.Text = "Bootstrap";
				labelStateMachine.BackColor = Color.Aqua;
				break;
			default:
				labelStateMachine.Text = $"0x{alstatus:X2}";
				labelStateMachine.BackColor = SystemColors.Control;
				break;
			}
			labelStateMachine.ForeColor = (((alstatus & 0x10) == 0) ? SystemColors.ControlText : Color.Red);
		}

		/// <summary>
		/// Runs only when the state machine value differs from the last pass, so a sync type change
		/// under an unchanged state is not redrawn. States 4 and above show the sync type; lower
		/// states show a dash.
		/// </summary>
		private void UpdateECATSynchronization(byte esm, byte synctype)
		{
			if (esm == ecat_state_machine_backup)
			{
				return;
			}
			if (esm >= 4)
			{
				switch (synctype)
				{
				case 2:
					labelSync.Text = "DC Sync";
					break;
				case 1:
					labelSync.Text = "SM Event";
					break;
				default:
					labelSync.Text = "Free Run";
					break;
				}
			}
			else
			{
				labelSync.Text = "-";
			}
		}

		/// <summary>
		/// Looks up both codes in the device's supported-mode list. If several entries share a
		/// code, the last match wins, and a code with no entry gets "Not Supported Mode". If mode
		/// and modedp are both 8, the label reads "8"; if mode is 8 and modedp is 1, it reads "8 /
		/// 1", and the tooltip joins both names the same way.
		/// </summary>
		private void UpdateModeofOperation(byte esm, sbyte mode, sbyte modedp)
		{
			if (modeofop_backup == mode && modeofopdp_backup == modedp)
			{
				return;
			}
			modeofop_backup = mode;
			modeofopdp_backup = modedp;
			string modeName = null;
			string modeDisplayName = null;
			foreach (DescriptionECATOPMode opMode in m_TargetDevice.SupportedECATModeOPList)
			{
				if (mode == opMode.Mode)
				{
					modeName = opMode.Name;
				}
				if (modedp == opMode.Mode)
				{
					modeDisplayName = opMode.Name;
				}
			}
			if (string.IsNullOrEmpty(modeName))
			{
				modeName = "Not Supported Mode";
			}
			if (string.IsNullOrEmpty(modeDisplayName))
			{
				modeDisplayName = "Not Supported Mode";
			}
			if (mode == modedp)
			{
				labelMode.Text = mode.ToString();
				toolTipECAT.SetToolTip(labelMode, modeName);
			}
			else
			{
				labelMode.Text = $"{mode} / {modedp}";
				toolTipECAT.SetToolTip(labelMode, $"{modeName} / {modeDisplayName}");
			}
		}

		/// <summary>
		/// Rebuilds the mode-dependent layout. All related rows are hidden first so that rows from
		/// a previous mode do not linger. A null mode stops there and leaves the bit panels as they
		/// were.
		/// </summary>
		private void ChangeModeofOperation()
		{
			DescriptionECATOPMode currentECATModeOP = m_TargetDevice.CurrentECATModeOP;
			foreach (PictureBox pic in picRelatedObjects)
			{
				pic.Visible = false;
			}
			foreach (Label label in labelRelatedObjects)
			{
				label.Visible = false;
			}
			foreach (TextBox textBox in textRelatedObjects)
			{
				textBox.Visible = false;
			}
			if (currentECATModeOP == null)
			{
				return;
			}
			if (currentECATModeOP.BitObjects.Length != 0)
			{
				ECATBitObjectInfo bitObject = currentECATModeOP.BitObjects[0];
				// Name, TX flag, RX flag and a 32-bit flag that is true only when exactly 32 bit
				// names are given; only the full panel receives the bit names.
				uCBitStatus0.Set(bitObject.Name, bitObject.TxRx == ECAT_TXRX.Tx, bitObject.TxRx == ECAT_TXRX.Rx, bitObject.Bits.Length == 32);
				uCBitStatus0.UpdateStatusName(bitObject.Bits);
				uCBitStatusMini0.Set(bitObject.Name, bitObject.TxRx == ECAT_TXRX.Tx, bitObject.TxRx == ECAT_TXRX.Rx, bitObject.Bits.Length == 32);
				// Visibility follows the user's stored preference rather than resetting to the
				// defaults.
				uCBitStatus0.Visible = m_bBitStatusDisplay[0];
				uCBitStatusMini0.Visible = !m_bBitStatusDisplay[0];
			}
			else
			{
				// A slot the mode lacks hides both variants but keeps its preference for the next
				// mode that has it.
				uCBitStatus0.Visible = false;
				uCBitStatusMini0.Visible = false;
			}
			if (currentECATModeOP.BitObjects.Length > 1)
			{
				ECATBitObjectInfo bitObject = currentECATModeOP.BitObjects[1];
				uCBitStatus1.Set(bitObject.Name, bitObject.TxRx == ECAT_TXRX.Tx, bitObject.TxRx == ECAT_TXRX.Rx, bitObject.Bits.Length == 32);
				uCBitStatus1.UpdateStatusName(bitObject.Bits);
				uCBitStatusMini1.Set(bitObject.Name, bitObject.TxRx == ECAT_TXRX.Tx, bitObject.TxRx == ECAT_TXRX.Rx, bitObject.Bits.Length == 32);
				uCBitStatus1.Visible = m_bBitStatusDisplay[1];
				uCBitStatusMini1.Visible = !m_bBitStatusDisplay[1];
			}
			else
			{
				uCBitStatus1.Visible = false;
				uCBitStatusMini1.Visible = false;
			}
			if (currentECATModeOP.BitObjects.Length > 2)
			{
				ECATBitObjectInfo bitObject = currentECATModeOP.BitObjects[2];
				uCBitStatus2.Set(bitObject.Name, bitObject.TxRx == ECAT_TXRX.Tx, bitObject.TxRx == ECAT_TXRX.Rx, bitObject.Bits.Length == 32);
				uCBitStatus2.UpdateStatusName(bitObject.Bits);
				uCBitStatusMini2.Set(bitObject.Name, bitObject.TxRx == ECAT_TXRX.Tx, bitObject.TxRx == ECAT_TXRX.Rx, bitObject.Bits.Length == 32);
				uCBitStatus2.Visible = m_bBitStatusDisplay[2];
				uCBitStatusMini2.Visible = !m_bBitStatusDisplay[2];
			}
			else
			{
				uCBitStatus2.Visible = false;
				uCBitStatusMini2.Visible = false;
			}
			if (currentECATModeOP.BitObjects.Length > 3)
			{
				ECATBitObjectInfo bitObject = currentECATModeOP.BitObjects[3];
				uCBitStatus3.Set(bitObject.Name, bitObject.TxRx == ECAT_TXRX.Tx, bitObject.TxRx == ECAT_TXRX.Rx, bitObject.Bits.Length == 32);
				uCBitStatus3.UpdateStatusName(bitObject.Bits);
				uCBitStatusMini3.Set(bitObject.Name, bitObject.TxRx == ECAT_TXRX.Tx, bitObject.TxRx == ECAT_TXRX.Rx, bitObject.Bits.Length == 32);
				uCBitStatus3.Visible = m_bBitStatusDisplay[3];
				uCBitStatusMini3.Visible = !m_bBitStatusDisplay[3];
			}
			else
			{
				uCBitStatus3.Visible = false;
				uCBitStatusMini3.Visible = false;
			}
			ECATDataObjectInfo[] dataObjects = currentECATModeOP.DataObjects;
			if (dataObjects == null)
			{
				return;
			}
			// Caps at the ten available rows; extra data objects are not displayed.
			for (int i = 0; i < dataObjects.Length && i < labelRelatedObjects.Length; i++)
			{
				if (dataObjects[i].TxRx == ECAT_TXRX.Tx)
				{
					// TX rows get the up arrow, RX rows the down arrow, and any other direction no
					// icon.
					picRelatedObjects[i].Image = Resources.UP_16x16;
				}
				else if (dataObjects[i].TxRx == ECAT_TXRX.Rx)
				{
					picRelatedObjects[i].Image = Resources.DOWN_16x16;
				}
				else
				{
					picRelatedObjects[i].Image = null;
				}
				labelRelatedObjects[i].Text = dataObjects[i].Name;
				picRelatedObjects[i].Visible = labelRelatedObjects[i].Visible = textRelatedObjects[i].Visible = true;
			}
		}

		/// <summary>
		/// Zero shows a plain "0" on the normal background and clears the tooltip. A nonzero code
		/// such as 4660 shows "0x1234" on a bisque background.
		/// </summary>
		private void UpdateErrorCode(byte esm, ushort errorcode)
		{
			if (errorcode_backup != errorcode)
			{
				errorcode_backup = errorcode;
				if (errorcode == 0)
				{
					textBoxErrorCode.BackColor = SystemColors.Control;
					textBoxErrorCode.Text = "0";
					toolTipECAT.SetToolTip(textBoxErrorCode, null);
				}
				else
				{
					textBoxErrorCode.BackColor = Color.Bisque;
					textBoxErrorCode.Text = $"0x{errorcode:X4}";
				}
			}
		}

		/// <summary>
		/// Row i shows objects[i]; Math.Min keeps a longer list from overrunning the ten rows. The
		/// text box is rewritten, using the object's own ToString, only when its Value differs from
		/// the cached one.
		/// </summary>
		private void UpdateRelativeObjects(byte esm, ECATObject[] objects)
		{
			if (objects == null)
			{
				return;
			}
			int rowCount = Math.Min(objects.Length, textRelatedObjects.Length);
			for (int i = 0; i < rowCount; i++)
			{
				if (valueRelatedObjects_backup[i] != objects[i].Value)
				{
					valueRelatedObjects_backup[i] = objects[i].Value;
					textRelatedObjects[i].Text = objects[i].ToString();
				}
			}
		}

		/// <summary>
		/// Disposes the designer container, which owns the tooltip, before the base form releases
		/// its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: it builds the group boxes, the ten related-object rows and the flow
		/// panel that holds both variants of each bit panel. Properties and tooltip texts come from
		/// the form's resources. It also wires Load and FormClosing, which start the loading and
		/// later detach the device events.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlriNo.SubFormEtherCATMonitor));
            this.groupBoxECATStateMachine = new System.Windows.Forms.GroupBox();
            this.labelStateMachine = new System.Windows.Forms.Label();
            this.groupBoxSync = new System.Windows.Forms.GroupBox();
            this.labelSync = new System.Windows.Forms.Label();
            this.groupBoxModeOfOp = new System.Windows.Forms.GroupBox();
            this.labelMode = new System.Windows.Forms.Label();
            this.groupBoxErrorCode = new System.Windows.Forms.GroupBox();
            this.textBoxErrorCode = new System.Windows.Forms.TextBox();
            this.groupBoxRelateObjects = new System.Windows.Forms.GroupBox();
            this.textReleateObject9 = new System.Windows.Forms.TextBox();
            this.textReleateObject8 = new System.Windows.Forms.TextBox();
            this.textReleateObject7 = new System.Windows.Forms.TextBox();
            this.textReleateObject6 = new System.Windows.Forms.TextBox();
            this.textReleateObject5 = new System.Windows.Forms.TextBox();
            this.textReleateObject4 = new System.Windows.Forms.TextBox();
            this.textReleateObject3 = new System.Windows.Forms.TextBox();
            this.textReleateObject2 = new System.Windows.Forms.TextBox();
            this.textReleateObject1 = new System.Windows.Forms.TextBox();
            this.textReleateObject0 = new System.Windows.Forms.TextBox();
            this.labelReleateObject9 = new System.Windows.Forms.Label();
            this.labelReleateObject8 = new System.Windows.Forms.Label();
            this.labelReleateObject7 = new System.Windows.Forms.Label();
            this.labelReleateObject6 = new System.Windows.Forms.Label();
            this.labelReleateObject5 = new System.Windows.Forms.Label();
            this.labelReleateObject4 = new System.Windows.Forms.Label();
            this.labelReleateObject3 = new System.Windows.Forms.Label();
            this.labelReleateObject2 = new System.Windows.Forms.Label();
            this.labelReleateObject1 = new System.Windows.Forms.Label();
            this.labelReleateObject0 = new System.Windows.Forms.Label();
            this.picReleateObject9 = new System.Windows.Forms.PictureBox();
            this.picReleateObject8 = new System.Windows.Forms.PictureBox();
            this.picReleateObject7 = new System.Windows.Forms.PictureBox();
            this.picReleateObject6 = new System.Windows.Forms.PictureBox();
            this.picReleateObject5 = new System.Windows.Forms.PictureBox();
            this.picReleateObject4 = new System.Windows.Forms.PictureBox();
            this.picReleateObject3 = new System.Windows.Forms.PictureBox();
            this.picReleateObject2 = new System.Windows.Forms.PictureBox();
            this.picReleateObject1 = new System.Windows.Forms.PictureBox();
            this.picReleateObject0 = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.uCBitStatus0 = new AlriNo.UC16bitData();
            this.uCBitStatus1 = new AlriNo.UC16bitData();
            this.uCBitStatus2 = new AlriNo.UC16bitData();
            this.uCBitStatus3 = new AlriNo.UC16bitData();
            this.uCBitStatusMini0 = new AlriNo.UC16bitDataMini();
            this.uCBitStatusMini1 = new AlriNo.UC16bitDataMini();
            this.uCBitStatusMini2 = new AlriNo.UC16bitDataMini();
            this.uCBitStatusMini3 = new AlriNo.UC16bitDataMini();
            this.toolTipECAT = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxECATStateMachine.SuspendLayout();
            this.groupBoxSync.SuspendLayout();
            this.groupBoxModeOfOp.SuspendLayout();
            this.groupBoxErrorCode.SuspendLayout();
            this.groupBoxRelateObjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject0)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxECATStateMachine
            // 
            resources.ApplyResources(this.groupBoxECATStateMachine, "groupBoxECATStateMachine");
            this.groupBoxECATStateMachine.Controls.Add(this.labelStateMachine);
            this.groupBoxECATStateMachine.Name = "groupBoxECATStateMachine";
            this.groupBoxECATStateMachine.TabStop = false;
            this.toolTipECAT.SetToolTip(this.groupBoxECATStateMachine, resources.GetString("groupBoxECATStateMachine.ToolTip"));
            // 
            // labelStateMachine
            // 
            resources.ApplyResources(this.labelStateMachine, "labelStateMachine");
            this.labelStateMachine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelStateMachine.Name = "labelStateMachine";
            this.toolTipECAT.SetToolTip(this.labelStateMachine, resources.GetString("labelStateMachine.ToolTip"));
            // 
            // groupBoxSync
            // 
            resources.ApplyResources(this.groupBoxSync, "groupBoxSync");
            this.groupBoxSync.Controls.Add(this.labelSync);
            this.groupBoxSync.Name = "groupBoxSync";
            this.groupBoxSync.TabStop = false;
            this.toolTipECAT.SetToolTip(this.groupBoxSync, resources.GetString("groupBoxSync.ToolTip"));
            // 
            // labelSync
            // 
            resources.ApplyResources(this.labelSync, "labelSync");
            this.labelSync.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSync.Name = "labelSync";
            this.toolTipECAT.SetToolTip(this.labelSync, resources.GetString("labelSync.ToolTip"));
            // 
            // groupBoxModeOfOp
            // 
            resources.ApplyResources(this.groupBoxModeOfOp, "groupBoxModeOfOp");
            this.groupBoxModeOfOp.Controls.Add(this.labelMode);
            this.groupBoxModeOfOp.Name = "groupBoxModeOfOp";
            this.groupBoxModeOfOp.TabStop = false;
            this.toolTipECAT.SetToolTip(this.groupBoxModeOfOp, resources.GetString("groupBoxModeOfOp.ToolTip"));
            // 
            // labelMode
            // 
            resources.ApplyResources(this.labelMode, "labelMode");
            this.labelMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMode.Name = "labelMode";
            this.toolTipECAT.SetToolTip(this.labelMode, resources.GetString("labelMode.ToolTip"));
            // 
            // groupBoxErrorCode
            // 
            resources.ApplyResources(this.groupBoxErrorCode, "groupBoxErrorCode");
            this.groupBoxErrorCode.Controls.Add(this.textBoxErrorCode);
            this.groupBoxErrorCode.Name = "groupBoxErrorCode";
            this.groupBoxErrorCode.TabStop = false;
            this.toolTipECAT.SetToolTip(this.groupBoxErrorCode, resources.GetString("groupBoxErrorCode.ToolTip"));
            // 
            // textBoxErrorCode
            // 
            resources.ApplyResources(this.textBoxErrorCode, "textBoxErrorCode");
            this.textBoxErrorCode.Name = "textBoxErrorCode";
            this.textBoxErrorCode.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textBoxErrorCode, resources.GetString("textBoxErrorCode.ToolTip"));
            // 
            // groupBoxRelateObjects
            // 
            resources.ApplyResources(this.groupBoxRelateObjects, "groupBoxRelateObjects");
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject9);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject8);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject7);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject6);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject5);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject4);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject3);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject2);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject1);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject0);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject9);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject8);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject7);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject6);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject5);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject4);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject3);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject2);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject1);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject0);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject9);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject8);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject7);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject6);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject5);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject4);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject3);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject2);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject1);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject0);
            this.groupBoxRelateObjects.Name = "groupBoxRelateObjects";
            this.groupBoxRelateObjects.TabStop = false;
            this.toolTipECAT.SetToolTip(this.groupBoxRelateObjects, resources.GetString("groupBoxRelateObjects.ToolTip"));
            // 
            // textReleateObject9
            // 
            resources.ApplyResources(this.textReleateObject9, "textReleateObject9");
            this.textReleateObject9.Name = "textReleateObject9";
            this.textReleateObject9.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject9, resources.GetString("textReleateObject9.ToolTip"));
            // 
            // textReleateObject8
            // 
            resources.ApplyResources(this.textReleateObject8, "textReleateObject8");
            this.textReleateObject8.Name = "textReleateObject8";
            this.textReleateObject8.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject8, resources.GetString("textReleateObject8.ToolTip"));
            // 
            // textReleateObject7
            // 
            resources.ApplyResources(this.textReleateObject7, "textReleateObject7");
            this.textReleateObject7.Name = "textReleateObject7";
            this.textReleateObject7.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject7, resources.GetString("textReleateObject7.ToolTip"));
            // 
            // textReleateObject6
            // 
            resources.ApplyResources(this.textReleateObject6, "textReleateObject6");
            this.textReleateObject6.Name = "textReleateObject6";
            this.textReleateObject6.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject6, resources.GetString("textReleateObject6.ToolTip"));
            // 
            // textReleateObject5
            // 
            resources.ApplyResources(this.textReleateObject5, "textReleateObject5");
            this.textReleateObject5.Name = "textReleateObject5";
            this.textReleateObject5.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject5, resources.GetString("textReleateObject5.ToolTip"));
            // 
            // textReleateObject4
            // 
            resources.ApplyResources(this.textReleateObject4, "textReleateObject4");
            this.textReleateObject4.Name = "textReleateObject4";
            this.textReleateObject4.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject4, resources.GetString("textReleateObject4.ToolTip"));
            // 
            // textReleateObject3
            // 
            resources.ApplyResources(this.textReleateObject3, "textReleateObject3");
            this.textReleateObject3.Name = "textReleateObject3";
            this.textReleateObject3.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject3, resources.GetString("textReleateObject3.ToolTip"));
            // 
            // textReleateObject2
            // 
            resources.ApplyResources(this.textReleateObject2, "textReleateObject2");
            this.textReleateObject2.Name = "textReleateObject2";
            this.textReleateObject2.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject2, resources.GetString("textReleateObject2.ToolTip"));
            // 
            // textReleateObject1
            // 
            resources.ApplyResources(this.textReleateObject1, "textReleateObject1");
            this.textReleateObject1.Name = "textReleateObject1";
            this.textReleateObject1.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject1, resources.GetString("textReleateObject1.ToolTip"));
            // 
            // textReleateObject0
            // 
            resources.ApplyResources(this.textReleateObject0, "textReleateObject0");
            this.textReleateObject0.Name = "textReleateObject0";
            this.textReleateObject0.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject0, resources.GetString("textReleateObject0.ToolTip"));
            // 
            // labelReleateObject9
            // 
            resources.ApplyResources(this.labelReleateObject9, "labelReleateObject9");
            this.labelReleateObject9.Name = "labelReleateObject9";
            this.toolTipECAT.SetToolTip(this.labelReleateObject9, resources.GetString("labelReleateObject9.ToolTip"));
            // 
            // labelReleateObject8
            // 
            resources.ApplyResources(this.labelReleateObject8, "labelReleateObject8");
            this.labelReleateObject8.Name = "labelReleateObject8";
            this.toolTipECAT.SetToolTip(this.labelReleateObject8, resources.GetString("labelReleateObject8.ToolTip"));
            // 
            // labelReleateObject7
            // 
            resources.ApplyResources(this.labelReleateObject7, "labelReleateObject7");
            this.labelReleateObject7.Name = "labelReleateObject7";
            this.toolTipECAT.SetToolTip(this.labelReleateObject7, resources.GetString("labelReleateObject7.ToolTip"));
            // 
            // labelReleateObject6
            // 
            resources.ApplyResources(this.labelReleateObject6, "labelReleateObject6");
            this.labelReleateObject6.Name = "labelReleateObject6";
            this.toolTipECAT.SetToolTip(this.labelReleateObject6, resources.GetString("labelReleateObject6.ToolTip"));
            // 
            // labelReleateObject5
            // 
            resources.ApplyResources(this.labelReleateObject5, "labelReleateObject5");
            this.labelReleateObject5.Name = "labelReleateObject5";
            this.toolTipECAT.SetToolTip(this.labelReleateObject5, resources.GetString("labelReleateObject5.ToolTip"));
            // 
            // labelReleateObject4
            // 
            resources.ApplyResources(this.labelReleateObject4, "labelReleateObject4");
            this.labelReleateObject4.Name = "labelReleateObject4";
            this.toolTipECAT.SetToolTip(this.labelReleateObject4, resources.GetString("labelReleateObject4.ToolTip"));
            // 
            // labelReleateObject3
            // 
            resources.ApplyResources(this.labelReleateObject3, "labelReleateObject3");
            this.labelReleateObject3.Name = "labelReleateObject3";
            this.toolTipECAT.SetToolTip(this.labelReleateObject3, resources.GetString("labelReleateObject3.ToolTip"));
            // 
            // labelReleateObject2
            // 
            resources.ApplyResources(this.labelReleateObject2, "labelReleateObject2");
            this.labelReleateObject2.Name = "labelReleateObject2";
            this.toolTipECAT.SetToolTip(this.labelReleateObject2, resources.GetString("labelReleateObject2.ToolTip"));
            // 
            // labelReleateObject1
            // 
            resources.ApplyResources(this.labelReleateObject1, "labelReleateObject1");
            this.labelReleateObject1.Name = "labelReleateObject1";
            this.toolTipECAT.SetToolTip(this.labelReleateObject1, resources.GetString("labelReleateObject1.ToolTip"));
            // 
            // labelReleateObject0
            // 
            resources.ApplyResources(this.labelReleateObject0, "labelReleateObject0");
            this.labelReleateObject0.Name = "labelReleateObject0";
            this.toolTipECAT.SetToolTip(this.labelReleateObject0, resources.GetString("labelReleateObject0.ToolTip"));
            // 
            // picReleateObject9
            // 
            resources.ApplyResources(this.picReleateObject9, "picReleateObject9");
            this.picReleateObject9.Name = "picReleateObject9";
            this.picReleateObject9.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject9, resources.GetString("picReleateObject9.ToolTip"));
            // 
            // picReleateObject8
            // 
            resources.ApplyResources(this.picReleateObject8, "picReleateObject8");
            this.picReleateObject8.Name = "picReleateObject8";
            this.picReleateObject8.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject8, resources.GetString("picReleateObject8.ToolTip"));
            // 
            // picReleateObject7
            // 
            resources.ApplyResources(this.picReleateObject7, "picReleateObject7");
            this.picReleateObject7.Name = "picReleateObject7";
            this.picReleateObject7.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject7, resources.GetString("picReleateObject7.ToolTip"));
            // 
            // picReleateObject6
            // 
            resources.ApplyResources(this.picReleateObject6, "picReleateObject6");
            this.picReleateObject6.Name = "picReleateObject6";
            this.picReleateObject6.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject6, resources.GetString("picReleateObject6.ToolTip"));
            // 
            // picReleateObject5
            // 
            resources.ApplyResources(this.picReleateObject5, "picReleateObject5");
            this.picReleateObject5.Name = "picReleateObject5";
            this.picReleateObject5.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject5, resources.GetString("picReleateObject5.ToolTip"));
            // 
            // picReleateObject4
            // 
            resources.ApplyResources(this.picReleateObject4, "picReleateObject4");
            this.picReleateObject4.Name = "picReleateObject4";
            this.picReleateObject4.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject4, resources.GetString("picReleateObject4.ToolTip"));
            // 
            // picReleateObject3
            // 
            resources.ApplyResources(this.picReleateObject3, "picReleateObject3");
            this.picReleateObject3.Name = "picReleateObject3";
            this.picReleateObject3.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject3, resources.GetString("picReleateObject3.ToolTip"));
            // 
            // picReleateObject2
            // 
            resources.ApplyResources(this.picReleateObject2, "picReleateObject2");
            this.picReleateObject2.Name = "picReleateObject2";
            this.picReleateObject2.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject2, resources.GetString("picReleateObject2.ToolTip"));
            // 
            // picReleateObject1
            // 
            resources.ApplyResources(this.picReleateObject1, "picReleateObject1");
            this.picReleateObject1.Name = "picReleateObject1";
            this.picReleateObject1.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject1, resources.GetString("picReleateObject1.ToolTip"));
            // 
            // picReleateObject0
            // 
            resources.ApplyResources(this.picReleateObject0, "picReleateObject0");
            this.picReleateObject0.Name = "picReleateObject0";
            this.picReleateObject0.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject0, resources.GetString("picReleateObject0.ToolTip"));
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.uCBitStatus0);
            this.flowLayoutPanel1.Controls.Add(this.uCBitStatus1);
            this.flowLayoutPanel1.Controls.Add(this.uCBitStatus2);
            this.flowLayoutPanel1.Controls.Add(this.uCBitStatus3);
            this.flowLayoutPanel1.Controls.Add(this.uCBitStatusMini0);
            this.flowLayoutPanel1.Controls.Add(this.uCBitStatusMini1);
            this.flowLayoutPanel1.Controls.Add(this.uCBitStatusMini2);
            this.flowLayoutPanel1.Controls.Add(this.uCBitStatusMini3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.toolTipECAT.SetToolTip(this.flowLayoutPanel1, resources.GetString("flowLayoutPanel1.ToolTip"));
            // 
            // uCBitStatus0
            // 
            resources.ApplyResources(this.uCBitStatus0, "uCBitStatus0");
            this.uCBitStatus0.Name = "uCBitStatus0";
            this.toolTipECAT.SetToolTip(this.uCBitStatus0, resources.GetString("uCBitStatus0.ToolTip"));
            // 
            // uCBitStatus1
            // 
            resources.ApplyResources(this.uCBitStatus1, "uCBitStatus1");
            this.uCBitStatus1.Name = "uCBitStatus1";
            this.toolTipECAT.SetToolTip(this.uCBitStatus1, resources.GetString("uCBitStatus1.ToolTip"));
            // 
            // uCBitStatus2
            // 
            resources.ApplyResources(this.uCBitStatus2, "uCBitStatus2");
            this.uCBitStatus2.Name = "uCBitStatus2";
            this.toolTipECAT.SetToolTip(this.uCBitStatus2, resources.GetString("uCBitStatus2.ToolTip"));
            // 
            // uCBitStatus3
            // 
            resources.ApplyResources(this.uCBitStatus3, "uCBitStatus3");
            this.uCBitStatus3.Name = "uCBitStatus3";
            this.toolTipECAT.SetToolTip(this.uCBitStatus3, resources.GetString("uCBitStatus3.ToolTip"));
            // 
            // uCBitStatusMini0
            // 
            resources.ApplyResources(this.uCBitStatusMini0, "uCBitStatusMini0");
            this.uCBitStatusMini0.Name = "uCBitStatusMini0";
            this.toolTipECAT.SetToolTip(this.uCBitStatusMini0, resources.GetString("uCBitStatusMini0.ToolTip"));
            // 
            // uCBitStatusMini1
            // 
            resources.ApplyResources(this.uCBitStatusMini1, "uCBitStatusMini1");
            this.uCBitStatusMini1.Name = "uCBitStatusMini1";
            this.toolTipECAT.SetToolTip(this.uCBitStatusMini1, resources.GetString("uCBitStatusMini1.ToolTip"));
            // 
            // uCBitStatusMini2
            // 
            resources.ApplyResources(this.uCBitStatusMini2, "uCBitStatusMini2");
            this.uCBitStatusMini2.Name = "uCBitStatusMini2";
            this.toolTipECAT.SetToolTip(this.uCBitStatusMini2, resources.GetString("uCBitStatusMini2.ToolTip"));
            // 
            // uCBitStatusMini3
            // 
            resources.ApplyResources(this.uCBitStatusMini3, "uCBitStatusMini3");
            this.uCBitStatusMini3.Name = "uCBitStatusMini3";
            this.toolTipECAT.SetToolTip(this.uCBitStatusMini3, resources.GetString("uCBitStatusMini3.ToolTip"));
            // 
            // SubFormEtherCATMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.groupBoxRelateObjects);
            this.Controls.Add(this.groupBoxErrorCode);
            this.Controls.Add(this.groupBoxModeOfOp);
            this.Controls.Add(this.groupBoxSync);
            this.Controls.Add(this.groupBoxECATStateMachine);
            this.Name = "SubFormEtherCATMonitor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTipECAT.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormEtherCATMonitor_FormClosing);
            this.Load += new System.EventHandler(this.SubFormEtherCATMonitor_Load);
            this.groupBoxECATStateMachine.ResumeLayout(false);
            this.groupBoxSync.ResumeLayout(false);
            this.groupBoxModeOfOp.ResumeLayout(false);
            this.groupBoxErrorCode.ResumeLayout(false);
            this.groupBoxErrorCode.PerformLayout();
            this.groupBoxRelateObjects.ResumeLayout(false);
            this.groupBoxRelateObjects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject0)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}
