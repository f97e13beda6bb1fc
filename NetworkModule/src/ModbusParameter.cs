/*
 * Presents a Register as an editable parameter, optionally under a separate DescriptionRegister
 * that supplies the name, category, range, default, unit and comments. Value, Loaded and Modified
 * are read through from the register, and edits are written into it. Because the constructor
 * subscribes to RegisterValueUpdated, any change to the register raises ParameterUpdated with this
 * parameter as its payload. That includes a change made through another wrapper of the same
 * register.
 */
using System;
using System.Collections.Generic;

namespace NetworkModule
{
    public class ModbusParameter : IEditableItem
    {
        #region - Initializtion -

        private readonly DescriptionRegister m_Description;

        public ModbusParameter(Register reg)
        {
            Register = reg;
            m_Description = reg.Description;

            reg.RegisterValueUpdated += OnRegisterValueUpdated;
        }

        /// <summary>
        /// paramdesc replaces the register's own description for metadata, comments and range
        /// checks. ToString still formats with the register's description.
        /// </summary>
        public ModbusParameter(Register reg, DescriptionRegister paramdesc)
        {
            Register = reg;
            m_Description = paramdesc;

            reg.RegisterValueUpdated += OnRegisterValueUpdated;
        }

        #endregion

        #region - Public Properties -

        public uint Address { get { return m_Description.Address; } }

        public string AddressString { get { return string.Format("0x{0:X4}", m_Description.Address); } }

        public string Name { get { return m_Description.Name; } }

        public int Category { get { return m_Description.Category; } }

        public bool IsReadonly { get { return m_Description.IsReadonly; } }

        public EFFECTIVE Effective { get { return m_Description.Effective; } }

        public bool CheckRange { get { return m_Description.CheckRange; } }

        public string RangeDesc
        {
            get
            {
                if (!CheckRange)
                    return "";
                else if (m_Description.RangeComment.Length > 0)
                {
                    return m_Description.RangeComment;
                }

                if (m_Description.Unit.Length > 0)
                    return string.Format("{0} ~ {1} [{2}]", m_Description.MinValue, m_Description.MaxValue, m_Description.Unit);
                else
                    return string.Format("{0} ~ {1}", m_Description.MinValue, m_Description.MaxValue);
            }
        }

        public Int32 DefaultValue { get { return m_Description.DefaultValue; } }

        public COMMENT_TYPE CommentType { get { return m_Description.CommentType; } }

        public Dictionary<int, string> CommentDictionary { get { return m_Description.ValueCommentDictionary; } }

        public Register Register { get; private set; }

        public Int32 Value { get { return Register.Value; } }

        public bool Loaded { get { return Register.Loaded; } }

        public bool Modified { get { return Register.Modified; } }

        /// <summary>
        /// Compares against this parameter's default, not the register's.
        /// </summary>
        public bool SameWithDefaultValue { get { return (Register.Value == m_Description.DefaultValue); } }

        #endregion

        #region - Public Events -

        public event EventHandler<ParameterUpdatedEventArgs> ParameterUpdated;

        #endregion

        #region - Public Methods -

        public override string ToString()
        {
            return Register.ToString();
        }

        /// <summary>
        /// The comment lookup and unit come from this parameter's description, while the register
        /// formats the number, giving for example "25.0 [V]".
        /// </summary>
        public string Comment()
        {
            if (m_Description.IsValueContainComment(Value))
            {
                return m_Description.ConvertToComment(Register.Value);
            }
            else if (m_Description.Unit.Length > 0)
            {
                return string.Format("{0} [{1}]", ToString(), m_Description.Unit);
            }
            else return "";
        }

        public string ConvertToComment(int value)
        {
            return m_Description.ConvertToComment(value);
        }

        public bool IsValueContainComment()
        {
            return (m_Description.CommentType == COMMENT_TYPE.VALUES && m_Description.ValueCommentDictionary.ContainsKey(Register.Value));
        }

        public bool IsValueContainComment(int value)
        {
            return (m_Description.CommentType == COMMENT_TYPE.VALUES && m_Description.ValueCommentDictionary.ContainsKey(value));
        }

        /// <summary>
        /// Equal values do nothing; otherwise the register stores the value exactly as given.
        /// </summary>
        public void UpdateValue(int value, bool bModified)
        {
            if (Register.Value != value)
            {
                Register.UpdateValue(value, bModified);
            }
        }

        public void ClearModified()
        {
            Register.ClearModified();
        }

        /// <summary>
        /// Uses this parameter's inclusive bounds, and every value passes when CheckRange is false.
        /// </summary>
        public bool IsInRange(int value)
        {
            if (!m_Description.CheckRange)
                return true;
            if (value < m_Description.MinValue)
                return false;
            if (value > m_Description.MaxValue)
                return false;
            return true;
        }
        #endregion

        #region - Callback Event -

        private void OnRegisterValueUpdated(object sender, EventArgs e)
        {
            if (ParameterUpdated != null)
            {
                ParameterUpdated(this, new ParameterUpdatedEventArgs(this));
            }
        }
        #endregion
    }
}
