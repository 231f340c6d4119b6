using System.Web.UI.WebControls;

namespace FTWebControl
{
    /// <summary>
    /// Literal of the application's pages
    /// </summary>
    public class FTWebLiteral : Literal
    {
    }

    /// <summary>
    /// Label of the application's pages
    /// </summary>
    public class FTWebLabel : Label
    {
    }

    /// <summary>
    /// Button of the application's pages
    /// </summary>
    public class FTWebButton : Button
    {
    }
}
