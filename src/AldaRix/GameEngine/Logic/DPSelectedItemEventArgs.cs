/*
 * Event arguments and handler type that UI parts use to pass selection IDs through their handler
 * properties.
 */
using System;

namespace AldaRix.GameEngine.Logic
{
    public delegate void DPSelectedItemEventHandler(object sender, DPSelectedItemEventArgs e);

    public class DPSelectedItemEventArgs : EventArgs
    {
        public int ID;
        public int IDType;
        public int Type;
        public int MyID;
    }
}
