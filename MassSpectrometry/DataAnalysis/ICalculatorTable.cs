/*
 * Shows calculator results and raises an event to request a context menu.
 */
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ICalculatorTable
    {
        void Display(ICalculatorResults results);
        event UIUpdateContextMenuEventHandler ShowContextMenuEvent;
    }
}
