/*
 * Edits one device value. The constructor shows the item's current value, enum choices, range text
 * and effect, and GetValue validates the combo text on each edit and again on Write. The write
 * goes through the device interface that matches the item's type, and parameter types are then
 * saved to device memory. The dialog closes with OK only when both steps succeed; otherwise an
 * error message box appears and the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;

using NetworkModule;

namespace AlriNo {
  public class FormEditValue : Form {
    ILog m_UILogger;
    IDevice m_TargetDevice;
    IEditableItem m_EditableItem;

    private System.ComponentModel.IContainer components;
    private Label label1;
    private ComboBox comboBoxNewValue;
    private Button buttonWrite;
    private Label label2;
    private Label labelCurrentValue;
    private Label labelRange;
    private Label labelRangeTitle;
    private Label labelEffectTitle;
    private Label labelEffect;

    #region Constructor

    public FormEditValue(IDevice device, IEditableItem item) {
      // Creates the controls, so it must come before every line that fills them.
      InitializeComponent();

      m_UILogger = LogManager.GetLogger("UI");

      m_TargetDevice = device;
      m_EditableItem = item;

      // The combo starts with the current value, so an untouched Write tries to send that value
      // again.
      labelCurrentValue.Text = comboBoxNewValue.Text = m_EditableItem.Value.ToString();

      if (m_EditableItem.CommentType == COMMENT_TYPE.VALUES) {
        foreach (int key in m_EditableItem.CommentDictionary.Keys) {
          comboBoxNewValue.Items.Add(String.Format("{0}: {1}", key, m_EditableItem.CommentDictionary[key]));
        }
      }

      labelRangeTitle.Visible = labelRange.Visible = item.CheckRange;
      if(item.CheckRange)
        labelRange.Text = item.RangeDesc;

      // Values outside the listed cases leave the designer text in place.
      switch (item.Effective) {
        case EFFECTIVE.NONE:
          labelEffect.Text = "";
          break;
        case EFFECTIVE.IMMEDIATE:
          labelEffect.Text = AlriNo.Properties.Resources.String_Keyword_EffectA;
          break;
        case EFFECTIVE.AFTER_STOP:
          labelEffect.Text = AlriNo.Properties.Resources.String_Keyword_EffectB;
          break;
        case EFFECTIVE.AFTER_CONFIG:
          labelEffect.Text = AlriNo.Properties.Resources.String_Keyword_EffectC;
          break;
        case EFFECTIVE.AFTER_POWEROFF:
          labelEffect.Text = AlriNo.Properties.Resources.String_Keyword_EffectD;
          break;
        default:
          break;
      }
    }

    #endregion

    #region Event Handler

    private void FormEditValue_Load(object sender, EventArgs e) {
      
    }

    private void FormEditValue_KeyDown(object sender, KeyEventArgs e) {
      // KeyPreview lets the form see Escape even while the combo has focus, and setting
      // DialogResult closes a modal dialog with Cancel.
      if (e.KeyCode == Keys.Escape)
        this.DialogResult = DialogResult.Cancel;
    }

    private void comboBoxNewValue_TextUpdate(object sender, EventArgs e) {
      int value;
      buttonWrite.Enabled = GetValue(out value);
    }

    /// <summary>
    /// Enter also lands here through AcceptButton, so the value is validated again before anything
    /// is written.
    /// </summary>
    private void buttonWrite_Click(object sender, EventArgs e) {
      int value;
      if(GetValue(out value)) {
        bool bSucceed = false;
        bool bSucceedSaveROM = false;

        // The device is cast to the interface matching the item's type and throws if it lacks that
        // interface; an item of none of these types ends as a write failure.
        if (m_EditableItem is ECATObjectParameter
          || m_EditableItem is ModbusParameter) {
          bSucceed = ((IDeviceParameter)m_TargetDevice).WriteParameterValue(m_EditableItem, value);
          if(bSucceed)
            bSucceedSaveROM = ((IDeviceParameter)m_TargetDevice).SaveParameters();
        } else if (m_EditableItem is Register) {
          bSucceed = ((IModbusRegisterDevice)m_TargetDevice).WriteModbusRegisterValue((Register)m_EditableItem, value);
          // Register and object writes count as stored, with no save call.
          if(bSucceed)
            bSucceedSaveROM = true;
        } else if (m_EditableItem is ECATObject) {
          bSucceed = ((IEtherCATObjectDevice)m_TargetDevice).WriteEtherCATObjectValue((ECATObject)m_EditableItem, value);
          if (bSucceed)
            bSucceedSaveROM = true;
        }

        if(!bSucceed) {
          MessageBox.Show(
            AlriNo.Properties.Resources.Message_Param_Write_Fail,
            AlriNo.Properties.Resources.MessageTitle_ParamWrite,
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
        } else {
          if(!bSucceedSaveROM) {
            MessageBox.Show(
              AlriNo.Properties.Resources.Message_SaveROM_Fail,
              AlriNo.Properties.Resources.MessageTitle_ParamWrite,
              MessageBoxButtons.OK,
              MessageBoxIcon.Error);
          } else {
            this.DialogResult = DialogResult.OK;
          }
        }
      }
    }
    #endregion Event Handler

    /// <summary>
    /// Text equal to a listed choice returns its key straight away, with no range check. Any other
    /// text is read as hex after a case-sensitive "0x", or else as decimal, and is then
    /// range-checked; for example, "0x10" gives 16 and "0X10" fails.
    /// </summary>
    bool GetValue(out int value) {
      string text = comboBoxNewValue.Text;
      bool bParsed = true;
      bool bInRange = true;

      if (comboBoxNewValue.Items.Count > 0 && m_EditableItem.CommentDictionary.Count>0) {
        int selectedIndex = comboBoxNewValue.Items.IndexOf(text);
        if (selectedIndex >= 0) {
          int keyIndex = 0;
          foreach (int key in m_EditableItem.CommentDictionary.Keys) {
            if (keyIndex == selectedIndex) {
              value = key;
              return true;
            }
            keyIndex++;
          }
        }
      }

      value = 0;
      if (text.StartsWith("0x")) {
        try {
          value = Convert.ToInt32(text, 16);
        } catch (Exception) {
          bParsed = false;
        }
      } else {
        bParsed = Int32.TryParse(text, out value);
      }

      // Checked even when parsing failed, on value 0; the & then still yields false.
      bInRange = m_EditableItem.IsInRange(value);

      return bParsed & bInRange;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditValue));
      this.label1 = new System.Windows.Forms.Label();
      this.comboBoxNewValue = new System.Windows.Forms.ComboBox();
      this.buttonWrite = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.labelCurrentValue = new System.Windows.Forms.Label();
      this.labelRange = new System.Windows.Forms.Label();
      this.labelRangeTitle = new System.Windows.Forms.Label();
      this.labelEffectTitle = new System.Windows.Forms.Label();
      this.labelEffect = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // comboBoxNewValue
      // 
      resources.ApplyResources(this.comboBoxNewValue, "comboBoxNewValue");
      this.comboBoxNewValue.FormattingEnabled = true;
      this.comboBoxNewValue.Name = "comboBoxNewValue";
      this.comboBoxNewValue.TextUpdate += new System.EventHandler(this.comboBoxNewValue_TextUpdate);
      this.comboBoxNewValue.SelectedIndexChanged += new System.EventHandler(this.comboBoxNewValue_TextUpdate);
      // 
      // buttonWrite
      // 
      resources.ApplyResources(this.buttonWrite, "buttonWrite");
      this.buttonWrite.Name = "buttonWrite";
      this.buttonWrite.UseVisualStyleBackColor = true;
      this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // labelCurrentValue
      // 
      resources.ApplyResources(this.labelCurrentValue, "labelCurrentValue");
      this.labelCurrentValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.labelCurrentValue.Name = "labelCurrentValue";
      // 
      // labelRange
      // 
      resources.ApplyResources(this.labelRange, "labelRange");
      this.labelRange.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.labelRange.Name = "labelRange";
      // 
      // labelRangeTitle
      // 
      resources.ApplyResources(this.labelRangeTitle, "labelRangeTitle");
      this.labelRangeTitle.Name = "labelRangeTitle";
      // 
      // labelEffectTitle
      // 
      resources.ApplyResources(this.labelEffectTitle, "labelEffectTitle");
      this.labelEffectTitle.Name = "labelEffectTitle";
      // 
      // labelEffect
      // 
      resources.ApplyResources(this.labelEffect, "labelEffect");
      this.labelEffect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.labelEffect.Name = "labelEffect";
      // 
      // FormEditValue
      // 
      this.AcceptButton = this.buttonWrite;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.labelEffectTitle);
      this.Controls.Add(this.labelEffect);
      this.Controls.Add(this.labelRangeTitle);
      this.Controls.Add(this.labelRange);
      this.Controls.Add(this.labelCurrentValue);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.buttonWrite);
      this.Controls.Add(this.comboBoxNewValue);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.Name = "FormEditValue";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.FormEditValue_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormEditValue_KeyDown);
      this.ResumeLayout(false);

    }

  }
}
