/*
 * Mirrors a MotionObject's value into a position-display item, keeping the formatted text in Value
 * and the integer in RawValue. Each constructor subscribes to MotionObjectValueUpdated and takes
 * an initial snapshot, formatted as later updates are. Each later event reformats only when the
 * integer really changed, choosing between the value's comment, plain formatting, or the scale
 * factor given at construction.
 */
using System;

namespace NetworkModule
{
    public class PositionItemMotionObjectValue : PositionItemIntValue
    {
        #region - Constructors -

        public PositionItemMotionObjectValue(MotionObject obj)
        {
            m_object = obj;
            m_object.MotionObjectValueUpdated += OnObjectValueUpdated;

            m_value = m_object.Value;
            Value = FormatValue();
            RawValue = m_value;

            m_ScaleOperator = SCALEOPERATOR.NONE;
            m_nScaleValue = 1;
        }

        public PositionItemMotionObjectValue(MotionObject obj, SCALEOPERATOR scaleOperator, int nScaleValue)
        {
            m_object = obj;
            m_object.MotionObjectValueUpdated += OnObjectValueUpdated;

            m_ScaleOperator = scaleOperator;
            m_nScaleValue = nScaleValue;

            m_value = m_object.Value;
            Value = FormatValue();
            RawValue = m_value;
        }

        #endregion

        #region - Callback Event -

        /// <summary>
        /// A value comment wins over scaling whenever the comment type is not NONE. Otherwise
        /// MULTIPLY and DIVIDE use the stored factor: for 1234 with factor 100, DIVIDE shows
        /// "12.34" and MULTIPLY shows "123400". The product wraps silently in unchecked int
        /// arithmetic.
        /// </summary>
        private void OnObjectValueUpdated(object sender, EventArgs e)
        {
            if (m_value != m_object.Value)
            {
                m_value = m_object.Value;
                Value = FormatValue();
                RawValue = m_value;
            }
        }

        private string FormatValue()
        {
            if (m_object.CommentType != COMMENT_TYPE.NONE)
                return m_object.ConvertToComment(m_value);
            if (m_ScaleOperator == SCALEOPERATOR.MULTIPLY)
                return (m_value * m_nScaleValue).ToString();
            if (m_ScaleOperator == SCALEOPERATOR.DIVIDE)
                return (m_value / (float)m_nScaleValue).ToString("F2");
            return m_object.ToString();
        }

        #endregion

        #region - Private Variable -

        readonly private MotionObject m_object;
        private readonly SCALEOPERATOR m_ScaleOperator;
        private readonly int m_nScaleValue;
        /// <summary>
        /// Start sentinel; both constructors overwrite it with the object's current value.
        /// </summary>
        private int m_value = int.MaxValue;

        #endregion
    }
}
