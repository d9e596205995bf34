/*
 * Contract for a control that raises events when its OK or Cancel button is clicked.
 */
using System;

namespace AlroRia.UI.Interfaces
{
    public interface IDialogResultControl
    {

        event EventHandler OnOkButtonClicked;
        event EventHandler OnCancelButtonClicked;
    }
}
