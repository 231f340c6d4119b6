/*
 * Date text box whose value pages read and write as dd/MM/yyyy text; it can start out filled with
 * today's date.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Date box (dd/MM/yyyy)
/// </summary>
public partial class DateTimePickerUC : UserControl
{
    protected TextBox txtDate;

    public string Text
    {
        get { return txtDate.Text; }
        set { txtDate.Text = value; }
    }

    /// <summary>
    /// "Y" fills today's date
    /// </summary>
    public string TodayDate
    {
        set
        {
            // Any value other than "Y" leaves the box unchanged.
            if (value == "Y")
            {
                // Invariant culture keeps the slashes whatever the current culture is, which
                // matches the dd/MM/yyyy format that ConvertToNormalDate expects.
                txtDate.Text = DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
