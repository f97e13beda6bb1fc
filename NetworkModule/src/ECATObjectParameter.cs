/*
 * Presents an ECATObject as an editable parameter, optionally under a different
 * DescriptionECATObject that supplies its name, category, range, default and comments. Value,
 * Loaded and Modified are read through from the wrapped object, and edits are written back into
 * it. The constructor subscribes to ECATObjectValueUpdated, so any change to the object is
 * re-raised as ParameterUpdated carrying this parameter. That includes changes from a watch pack,
 * a device read or another wrapper.
 */
using System;
using System.Collections.Generic;

namespace NetworkModule
{
    public class ECATObjectParameter : IEditableItem
    {
        #region - Initializtion -

        private readonly DescriptionECATObject m_Description;

        public ECATObjectParameter(ECATObject obj)
        {
            Object = obj;
            m_Description = obj.Description;

            obj.ECATObjectValueUpdated += OnObjectValueUpdated;
        }

        /// <summary>
        /// paramdesc replaces the object's own description for metadata and range checks, so
        /// Address and AddressString report paramdesc's index and subindex.
        /// </summary>
        public ECATObjectParameter(ECATObject obj, DescriptionECATObject paramdesc)
        {
            Object = obj;
            m_Description = paramdesc;

            obj.ECATObjectValueUpdated += OnObjectValueUpdated;
        }

        #endregion

        #region - Public Properties -

        public uint Address { get { return (uint)((m_Description.Index << 8) | m_Description.Subindex); } }

        public string AddressString { get { return string.Format("Index 0x{0:X4} sub {1}", m_Description.Index, m_Description.Subindex); } }

        public ushort Index { get { return m_Description.Index; } }

        public byte Subindex { get { return m_Description.Subindex; } }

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
                return string.Format("{0} ~ {1}{2}", m_Description.MinValue, m_Description.MaxValue
                    , m_Description.Unit.Length > 0 ? string.Format(" {0}", m_Description.Unit) : "");
            }
        }

        public Int32 DefaultValue { get { return m_Description.DefaultValue; } }

        public COMMENT_TYPE CommentType { get { return m_Description.CommentType; } }

        public Dictionary<int, string> CommentDictionary { get { return m_Description.ValueCommentDictionary; } }

        public DescriptionECATObject Description { get { return m_Description; } }

        public ECATObject Object { get; protected set; }

        public Int32 Value { get { return Object.Value; } }

        public bool Loaded { get { return Object.Loaded; } }

        public bool Modified { get { return Object.Modified; } }

        /// <summary>
        /// Compares against this parameter's default, which may differ from the object's own
        /// default when paramdesc was given.
        /// </summary>
        public bool SameWithDefaultValue { get { return (Object.Value == m_Description.DefaultValue); } }

        #endregion

        #region - Public Events -

        public event EventHandler<ParameterUpdatedEventArgs> ParameterUpdated;

        #endregion

        #region - Public Methods -

        public override string ToString()
        {
            return Object.ToString();
        }

        /// <summary>
        /// Unlike ECATObject.Comment there is no unit fallback: the result is whatever the
        /// description maps the current value to.
        /// </summary>
        public string Comment()
        {
            return m_Description.ConvertToComment(Object.Value);
        }

        public string ConvertToComment(int value)
        {
            return m_Description.ConvertToComment(value);
        }

        public bool IsValueContainComment()
        {
            return (m_Description.CommentType == COMMENT_TYPE.VALUES && m_Description.ValueCommentDictionary.ContainsKey(Object.Value));
        }

        public bool IsValueContainComment(Int32 value)
        {
            return (m_Description.CommentType == COMMENT_TYPE.VALUES && m_Description.ValueCommentDictionary.ContainsKey(value));
        }

        /// <summary>
        /// Equal values are skipped. The object normalizes the value to its size before storing it,
        /// so Value can differ from the argument afterwards.
        /// </summary>
        public void UpdateValue(int value, bool bModified)
        {
            if (Object.Value != value)
            {
                Object.UpdateValue(value, bModified);
            }
        }

        public void ClearModified()
        {
            Object.ClearModified();
        }

        /// <summary>
        /// Uses this parameter's inclusive bounds, which may differ from the object's own bounds
        /// when paramdesc was given.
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

        private void OnObjectValueUpdated(object sender, EventArgs e)
        {
            if (ParameterUpdated != null)
            {
                ParameterUpdated(this, new ParameterUpdatedEventArgs(this));
            }
        }
        #endregion
    }
}
