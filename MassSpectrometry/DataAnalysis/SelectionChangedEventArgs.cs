/*
 * Event data carrying the selected IDataItem array. The same array reference is stored and
 * returned, so sender and handlers share its contents.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class SelectionChangedEventArgs : EventArgs
	{
        public SelectionChangedEventArgs(IDataItem[] items)
        {
            m_SelectedItems = items;
        }
        /// <summary>
        /// The Selected Items.
        /// </summary>
        public IDataItem [] SelectedItems
        {
            get
            {
                return m_SelectedItems;
            }
        }

        private IDataItem[] m_SelectedItems;
    }
}
