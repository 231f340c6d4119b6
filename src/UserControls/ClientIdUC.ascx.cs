/*
 * Wraps a group drop-down and a client id text box for report filters, and fills the groups from
 * the Groups table. It also checks through the Users table that a client id belongs to a group,
 * using the session user's connection string.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using FT.GenericBL;

/// <summary>
/// Group list and client id box
/// </summary>
public partial class UserControls_ClientIdUC : UserControl
{
    protected DropDownList ddlGroupId;
    protected TextBox txtClientId;

    public string ClientId
    {
        // Trimmed, so an id typed with spaces around it still matches in ValidateClientId.
        get { return txtClientId.Text.Trim(); }
    }

    public string GroupId
    {
        get { return ddlGroupId.SelectedValue; }
    }

    public bool Enabled
    {
        get { return txtClientId.Enabled; }
        // Setting this changes both controls, but reading it looks only at the text box.
        set { ddlGroupId.Enabled = value; txtClientId.Enabled = value; }
    }

    /// <summary>
    /// Fills the group list
    /// </summary>
    public void BindGroupId()
    {
        ddlGroupId.DataSource = GenericResponse.GetData(SessionManager.GetLoggedinUser.UserInfo.IPOWEBConString,
            "SELECT nGroupId, sGroupName FROM Groups ORDER BY nGroupId").ResponseDataset.Tables[0];
        ddlGroupId.DataTextField = "sGroupName";
        ddlGroupId.DataValueField = "nGroupId";
        ddlGroupId.DataBind();
    }

    /// <summary>
    /// Whether the client exists in the group
    /// </summary>
    public bool ValidateClientId(string csClientId, string csGroupId)
    {
        // Only non-admin users count, so an admin's id is rejected even when the group matches.
        return GenericResponse.GetData(SessionManager.GetLoggedinUser.UserInfo.IPOWEBConString,
            "SELECT 1 FROM Users WHERE sUserId = @p0 AND nGroupId = @p1 AND nIsAdmin = 0", csClientId, csGroupId)
            .ResponseDataset.Tables[0].Rows.Count > 0;
    }
}
