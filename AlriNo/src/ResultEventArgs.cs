/*
 * An event argument carrying a single success flag, which defaults to false.
 */
using System;

namespace AlriNo
{
    public class ResultEventArgs : EventArgs
    {
        public bool Result;
        public ResultEventArgs() { }
    }
}
