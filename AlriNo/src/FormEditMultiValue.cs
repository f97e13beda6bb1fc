/*
 * Edits one new value that is written to every item in a list. The first item is the template for
 * the shown current value, the enum choices, the range text and validation, while the effect label
 * reflects the greatest Effective among all items. GetValue runs on each edit to enable Write and
 * again on click. The click writes every item through the device interface that matches the first
 * item's type, then saves, and returns OK only if both steps succeed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;

using NetworkModule;

namespace AlriNo {
  public class FormEditMultiValue : Form {
    ILog m_UILogger;
    IDevice m_TargetDevice;
    List<IEditableItem> m_lstEditableItems;

    private System.ComponentModel.IContainer components;
    private Label label1;
    private ComboBox comboBoxNewValue;
    private Button buttonWrite;
    private Label label2;
    private Label labelCurrentValue;
    private Label labelRangeTitle;
    private Label labelRange;
    private Label labelEffectTitle;
    private Label labelEffect;

    #region Constructor

    public FormEditMultiValue(IDevice device, List<IEditableItem> lstItems) {
      InitializeComponent();

      m_UILogger = LogManager.GetLogger("UI");

      m_TargetDevice = device;
      m_lstEditableItems = lstItems;

      // With an empty list the controls keep their designer texts and Load cancels the dialog.
      if (m_lstEditableItems.Count > 0) {
        labelCurrentValue.Text = comboBoxNewValue.Text = m_lstEditableItems[0].Value.ToString();

        if (m_lstEditableItems[0].CommentType == COMMENT_TYPE.VALUES) {
          // Choices are added in the dictionary's key order, and GetValue relies on that same
          // order to map a combo index back to its key.
          foreach (int key in m_lstEditableItems[0].CommentDictionary.Keys) {
            comboBoxNewValue.Items.Add(String.Format("{0}: {1}", key, m_lstEditableItems[0].CommentDictionary[key]));
          }
        }

        labelRangeTitle.Visible = labelRange.Visible = m_lstEditableItems[0].CheckRange;
        if (m_lstEditableItems[0].CheckRange)
          labelRange.Text = m_lstEditableItems[0].RangeDesc;

        EFFECTIVE effect = EFFECTIVE.NONE;
        // Starts at NONE and keeps the largest underlying enum value, so the label shows the
        // effect of whichever item compares greatest.
        foreach (IEditableItem item in lstItems) {
          if (effect < item.Effective)
            effect = item.Effective;
        }
        switch (effect) {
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
    }

    #endregion

    #region Event Handler

    private void FormEditValue_Load(object sender, EventArgs e) {
      // Setting DialogResult closes a modally shown form, so the caller gets Cancel and nothing is
      // written.
      if (m_lstEditableItems.Count <= 0) {
        this.DialogResult = DialogResult.Cancel;
      }
    }

    private void FormEditValue_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Escape)
        this.DialogResult = DialogResult.Cancel;
    }

    private void comboBoxNewValue_TextUpdate(object sender, EventArgs e) {
      int value;
      // Runs on every typed edit and list pick, so Write stays enabled only while the text parses and, for typed
      // numbers, is in range.
      buttonWrite.Enabled = GetValue(out value);
    }

    private void buttonWrite_Click(object sender, EventArgs e) {
      int value;
      if (GetValue(out value)) {
        bool bSucceed = false;
        bool bSucceedSaveROM = false;

        // Only the first item's type chooses the path, and every item is cast to that type; the
        // device must implement the matching interface or the cast throws.
        if (m_lstEditableItems[0] is ECATObjectParameter
          || m_lstEditableItems[0] is ModbusParameter) {
          foreach (IEditableItem item in m_lstEditableItems) {
            bSucceed = ((IDeviceParameter)m_TargetDevice).WriteParameterValue(item, value);
            // Stops at the first failed write; nothing here restores items already written.
            if (!bSucceed)
              break;
          }
          if (bSucceed)
            bSucceedSaveROM = ((IDeviceParameter)m_TargetDevice).SaveParameters();
        } else if (m_lstEditableItems[0] is Register) {
          foreach (IEditableItem item in m_lstEditableItems) {
            bSucceed = ((IModbusRegisterDevice)m_TargetDevice).WriteModbusRegisterValue((Register)item, value);
            if (!bSucceed)
              break;
          }
          // Register and object writes have no save step here, so a successful write counts as
          // saved.
          if (bSucceed)
            bSucceedSaveROM = true;
        } else if (m_lstEditableItems[0] is ECATObject) {
          foreach (IEditableItem item in m_lstEditableItems) {
            bSucceed = ((IEtherCATObjectDevice)m_TargetDevice).WriteEtherCATObjectValue((ECATObject)item, value);
            if (!bSucceed)
              break;
          }
          if (bSucceed)
            bSucceedSaveROM = true;
        }

        // Also reached when the first item matches none of the types, since bSucceed stays false.
        if (!bSucceed) {
          MessageBox.Show(
            AlriNo.Properties.Resources.Message_Param_Write_Fail,
            AlriNo.Properties.Resources.MessageTitle_ParamWrite,
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
        } else {
          if (!bSucceedSaveROM) {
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
    /// Text equal to a listed choice returns the key at that index straight away, with no range
    /// check. Other text is read as hex after a case-sensitive "0x", or else as decimal: "0x1F"
    /// gives 31, "0X1F" fails, and "0xFFFFFFFF" gives -1 because the 32 hex bits are read as a
    /// signed value.
    /// </summary>
    bool GetValue(out int value) {
      string text = comboBoxNewValue.Text;
      bool bParsed = true;
      bool bInRange = true;

      if (comboBoxNewValue.Items.Count > 0 && m_lstEditableItems[0].CommentDictionary.Count > 0) {
        int selectedIndex = comboBoxNewValue.Items.IndexOf(text);
        if (selectedIndex >= 0) {
          int keyIndex = 0;
          foreach (int key in m_lstEditableItems[0].CommentDictionary.Keys) {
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

      // Runs even after a failed parse, on the zeroed value; the non-short-circuit & then still
      // yields false.
      bInRange = m_lstEditableItems[0].IsInRange(value);

      return bParsed & bInRange;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditMultiValue));
      this.label1 = new System.Windows.Forms.Label();
      this.comboBoxNewValue = new System.Windows.Forms.ComboBox();
      this.buttonWrite = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.labelCurrentValue = new System.Windows.Forms.Label();
      this.labelRangeTitle = new System.Windows.Forms.Label();
      this.labelRange = new System.Windows.Forms.Label();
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
      // labelRangeTitle
      // 
      resources.ApplyResources(this.labelRangeTitle, "labelRangeTitle");
      this.labelRangeTitle.Name = "labelRangeTitle";
      // 
      // labelRange
      // 
      resources.ApplyResources(this.labelRange, "labelRange");
      this.labelRange.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.labelRange.Name = "labelRange";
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
      // FormEditMultiValue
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
      this.Name = "FormEditMultiValue";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.FormEditValue_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormEditValue_KeyDown);
      this.ResumeLayout(false);

    }

  }
}
