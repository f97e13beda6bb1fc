/*
 * Keeps a position-display item's text and raw integer in step with a Register. It subscribes to
 * RegisterValueUpdated and reformats with Register.ToString only when the integer changed.
 */
using System;

namespace NetworkModule
{
    public class PositionItemRegisterValue : PositionItemIntValue
    {
        #region - Constructors -

        public PositionItemRegisterValue(Register reg)
        {
            m_Register = reg;
            m_Register.RegisterValueUpdated += OnRegisterValueUpdated;

            m_value = m_Register.Value;
            Value = m_Register.ToString();
            RawValue = m_value;
        }

        #endregion

        #region - Callback Event -

        private void OnRegisterValueUpdated(object sender, EventArgs e)
        {
            if (m_value != m_Register.Value)
            {
                m_value = m_Register.Value;
                Value = m_Register.ToString();
                RawValue = m_value;
            }
        }

        #endregion

        #region - Private Variable -

        private readonly Register m_Register;
        /// <summary>
        /// Sentinel that the constructor replaces with the register's current value.
        /// </summary>
        private int m_value = int.MaxValue;

        #endregion
    }
}
