/*
 * Carries the parameter item that a device-side update changed to handlers such as
 * OnParameterUpdated.
 */
using System;

namespace NetworkModule
{
    /// <summary>
    /// Parameter value will be updated from the device(referenced) object.
    /// </summary>
    public class ParameterUpdatedEventArgs : EventArgs
    {
        public IEditableItem Item { get; protected set; }

        public ParameterUpdatedEventArgs(IEditableItem item)
        {
            this.Item = item;
        }
    }
}
