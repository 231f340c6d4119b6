/*
 * Shows a report of rejected bid applications in a sortable, pageable grid, filtered by offer
 * type, IPO code, exchange, date range, sub-broker and client, with an Excel export and links to
 * view or modify a bid. On the first request the dropdowns are filled and then BindRejectionReport
 * runs. Submit, offer type change, paging, sorting and export all run it again with the current
 * filters. Sort state is kept in the ViewState keys "sortExpr" and "sortDir": the Sorting handler
 * writes them, and the binding, the header sort image and the column lookup read them. RowCreated
 * puts each row's index into its link buttons, and RowCommand reads it back to find the row's
 * DataKeys. Non-admin users are always filtered to their own client and see fewer columns.
 */
using FT;
using FT.GenericBL;
using FT.IPOBL;
using System;
using System.Data;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class IPO_frmRejectionReport : BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region [Events]

    /// <summary>
    /// Page load event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Any failure below is logged and swallowed, so the page still renders with whatever was
        // bound before the error.
        try
        {
            // Dropdowns, defaults and the first report are built only on the first request. On
            // postbacks the controls come from view state and the event handlers rebind.
            if (!Page.IsPostBack)
            {
                // The offer type dropdown's current selection decides which codes are listed. The
                // OFS item is appended afterwards by BindOffers, so it cannot be the selection
                // used here.
                BindIPOCodes(Convert.ToInt32(ddlOfferType.SelectedValue));
                BindExchange();
                BindOffers();

                // Admins start with the client search disabled. ClientSelectionChanged then
                // enables it again if the radio list's selected value is anything but "0".
                if (GenericConfigManager.IsAdminUser)
                {
                    ClientIdSearchUC.BindGroupId();                 
                    EnableClientId(false);
                    ClientSelectionChanged();
                    // Shows or hides grid column 0, the column whose cells hold lnkModify,
                    // according to the ACL check.
                    SetACLRestrictions();
                }
                else
                {
                    // Only the style is hidden; BindRejectionReport still reads ddlSubBroker's
                    // value for non-admins.
                    lblBroker.Style.Add("display", "none");
                    ddlSubBroker.Style.Add("display", "none");
                }

                txtStartDate.TodayDate = "Y";
                txtEndDate.TodayDate = "Y";

                imgExcel.ImageUrl = BasePage.IMAGESFolder + "excel.gif";
                imgPrint.ImageUrl = BasePage.IMAGESFolder + "print.gif";

                // Runs after the dropdowns are filled so that their initial selections become the
                // filters of the first report.
                BindRejectionReport();
            }
            // These handlers are attached on every request, not only the first, because attributes
            // on list items are not kept in view state and would be lost after a postback.
            chkManual.Attributes.Add("OnClick", "javascript:WalkinClientChanged();");
            rblClient.Items[0].Attributes.Add("OnClick", "javascript:ClientSelectionChanged('0');");
            rblClient.Items[1].Attributes.Add("OnClick", "javascript:ClientSelectionChanged('1');");
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmRejectionReport.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Appends the OFS item to the offer type dropdown only when the OFS_ALLOWED setting is exactly
    /// "ON". The other offer types are whatever the dropdown already holds.
    /// </summary>
    private void BindOffers()
    {
        try
        {
            if (IPOConfigManager.OFS_ALLOWED == "ON")
            {
                ddlOfferType.Items.Add(new ListItem("OFS", ((int)eIPOOfferType.OFS).ToString()));
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmRejectionReport.aspx.cs", "BindOffers", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Sets the ACL Restrictions
    /// </summary>
    private void SetACLRestrictions()
    {
        // Checks the ACL for the rejection report page id. False hides the modify column for every
        // row.
        bool isAllow = ACLManager.IsACLAllowed((int)eIPOPageStructure.RejectionReport);
        grdRejectionReport.Columns[0].Visible = isAllow;
    }

    /// <summary>
    /// Bind the IPO Code dropdown
    /// </summary>
    public void BindIPOCodes(int iOfferType)
    {
        try
        {
            // Gets the codes for the given offer type, using the logged-in user's connection
            // string.
            GenericResponse gaRes = IPOCommonMethods.GetIPOCodes(SessionManager.GetLoggedinUser.UserInfo.IPOWEBConString, iOfferType);
            // If the dataset is null or the status is false, DataBind is not called. The dropdown
            // then keeps its earlier items and gets no new "ALL" entry.
            if (gaRes.ResponseDataset != null)
            {
                if (gaRes.ResponseStatus)
                {
                    ddlIPOCode.DataSource = gaRes.ResponseDataset.Tables[0];
                    ddlIPOCode.DataTextField = "sIPOCode";
                    ddlIPOCode.DataValueField = "sIPOCode";
                    ddlIPOCode.DataBind();

                    // "ALL" is inserted after DataBind because DataBind replaces the items. Its
                    // value "-1" is what BindRejectionReport passes as the IPO code filter when
                    // nothing specific is chosen.
                    ListItem li = new ListItem();
                    li.Value = "-1";
                    li.Text = "ALL";
                    ddlIPOCode.Items.Insert(0, li);
                }
            }
            // Focus goes back to the offer type dropdown, including when this is called from the
            // offer type change handler.
            ddlOfferType.Focus();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmRejectionReport.aspx", "BindIPOCodes", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Bind the Exchange dropdown
    /// </summary>
    public void BindExchange()
    {
        try
        {
            // Works the same way as BindIPOCodes. The item values are nExchangeID, and the "ALL"
            // entry sends "-1" as the exchange filter.
            GenericResponse gaRes = IPOCommonMethods.GetExchanges(SessionManager.GetLoggedinUser.UserInfo.IPOWEBConString);

            if (gaRes.ResponseDataset != null)
            {
                if (gaRes.ResponseStatus)
                {
                    ddlExch.DataSource = gaRes.ResponseDataset.Tables[0];
                    ddlExch.DataTextField = "sExchangeName";
                    ddlExch.DataValueField = "nExchangeID";
                    ddlExch.DataBind();

                    ListItem li = new ListItem();
                    li.Value = "-1";
                    li.Text = "ALL";
                    ddlExch.Items.Insert(0, li);
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmRejectionReport.aspx", "BindExchange", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #region [Client ID Events]

    /// <summary>
    /// Only admins have the client search control. For other users this does nothing.
    /// </summary>
    private void EnableClientId(bool bValue)
    {
        if (GenericConfigManager.IsAdminUser)
        {
            ClientIdSearchUC.Enabled = bValue;
        }
    }

    /// <summary>
    /// Client selection value change event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void rblClient_SelectionChanged(object sender, EventArgs e)
    {
        // Server-side counterpart of the client-side ClientSelectionChanged script attached in
        // Page_Load.
        ClientSelectionChanged();        
    }

    /// <summary>
    /// Changes the Client Selection
    /// </summary>
    private void ClientSelectionChanged()
    {
        // "0" disables the client search and any other value enables it. BindRejectionReport
        // filters by client only when the value is exactly "1".
        if (rblClient.SelectedValue == "0")
        {
            EnableClientId(false);
        }
        else
        {
            EnableClientId(true);
        }
    }

    #endregion [Client ID Events]

    #region [Grid Events]

    /// <summary>
    /// Hidden columns use CSS "display:none" instead of Visible=false, so their cells are still
    /// rendered and their Text can be read further down. Cell 1 supplies the view link text, and
    /// cells 27 and 28 feed the modify rules.
    /// </summary>
    protected void grdRejectionReport_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            // Pager and empty-data rows have fewer cells, so indexing up to 31 on them would
            // throw.
            if (e.Row.RowType != DataControlRowType.Pager && e.Row.RowType != DataControlRowType.EmptyDataRow)
            {
                e.Row.Cells[1].Style.Add("display", "none");
                e.Row.Cells[27].Style.Add("display", "none");
                e.Row.Cells[28].Style.Add("display", "none");
                e.Row.Cells[29].Style.Add("display", "none");
                e.Row.Cells[30].Style.Add("display", "none");
                e.Row.Cells[31].Style.Add("display", "none");

                // Non-admins lose the same columns that the Excel export removes for them.
                if (!GenericConfigManager.IsAdminUser)
                {
                    e.Row.Cells[18].Style.Add("display", "none");
                    e.Row.Cells[19].Style.Add("display", "none");
                    e.Row.Cells[20].Style.Add("display", "none");
                    e.Row.Cells[21].Style.Add("display", "none");
                    e.Row.Cells[22].Style.Add("display", "none");
                    e.Row.Cells[24].Style.Add("display", "none");
                    e.Row.Cells[25].Style.Add("display", "none");
                    e.Row.Cells[26].Style.Add("display", "none");
                }
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // DataItem is set only while the row is being data-bound, which is the case for
                // data rows here.
                DataRowView row = (DataRowView)e.Row.DataItem;

                LinkButton lnkView = (LinkButton)e.Row.Cells[2].FindControl("lnkView");
                // The view link shows the text of the hidden cell 1.
                lnkView.Text = e.Row.Cells[1].Text;
                lnkView.Enabled = true;

                // Turns the offer type code into a label. Any value that matches neither the IPO
                // nor the FPO code, including an empty one, is shown as "OFS".
                if (e.Row.Cells[6].Text.Trim() == ((int)eIPOOfferType.IPO).ToString())
                {
                    e.Row.Cells[6].Text = "IPO";
                }
                else if (e.Row.Cells[6].Text.Trim() == ((int)eIPOOfferType.FPO).ToString())
                {
                    e.Row.Cells[6].Text = "FPO";
                }
                else
                {
                    e.Row.Cells[6].Text = "OFS";
                }

                LinkButton lnkModify = (LinkButton)e.Row.Cells[0].FindControl("lnkModify");

                // Turns the exchange id into a name. "0" becomes blank, and any other value is
                // left unchanged.
                if (e.Row.Cells[3].Text.Trim() == Convert.ToInt32(eIPOExchanges.NSE).ToString())
                {
                    e.Row.Cells[3].Text = "NSE";
                }
                else if (e.Row.Cells[3].Text.Trim() == Convert.ToInt32(eIPOExchanges.BSE).ToString())
                {
                    e.Row.Cells[3].Text = "BSE";
                }
                else if (e.Row.Cells[3].Text.Trim() == Convert.ToInt32(eIPOExchanges.MSE).ToString())
                {
                    e.Row.Cells[3].Text = "MSE";
                }
                else if (e.Row.Cells[3].Text.Trim() == "0")
                {
                    e.Row.Cells[3].Text = "";
                }

                // Divides the number by 100 and shows two decimals, so "12550" becomes "125.50".
                // Empty cells are skipped. Text that is not numeric throws, and the catch below
                // ends the formatting of this row.
                if (e.Row.Cells[9].Text.Length > 0)
                {
                    e.Row.Cells[9].Text = (Convert.ToDouble(e.Row.Cells[9].Text) / 100).ToString("0.00");
                }

                if (e.Row.Cells[10].Text.Length > 0)
                {
                    e.Row.Cells[10].Text = (Convert.ToDouble(e.Row.Cells[10].Text) / 100).ToString("0.00");
                }

                if (e.Row.Cells[11].Text.Length > 0)
                {
                    e.Row.Cells[11].Text = (Convert.ToDouble(e.Row.Cells[11].Text) / 100).ToString("0.00");
                }

                // Three separate ifs are used. After one of them matches, the cell holds a label
                // that no later numeric comparison can match.
                if (e.Row.Cells[12].Text.Trim() == ((int)ePaymentMode.PaymentGateway).ToString())
                {
                    e.Row.Cells[12].Text = "Payment Gateway";
                }
                if (e.Row.Cells[12].Text.Trim() == ((int)ePaymentMode.Cheque).ToString())
                {
                    e.Row.Cells[12].Text = "Cheque";
                }
                if (e.Row.Cells[12].Text.Trim() == ((int)ePaymentMode.ASBA).ToString())
                {
                    e.Row.Cells[12].Text = "ASBA";
                }

                // ToString("d") gives the enum's integer as a string, which is how the status
                // appears in the cell.
                if (e.Row.Cells[20].Text.Trim() == eValidDateStatus.Active.ToString("d"))
                {
                    e.Row.Cells[20].Text = "Active";
                }

                if (e.Row.Cells[20].Text.Trim() == eValidDateStatus.InActive.ToString("d"))
                {
                    e.Row.Cells[20].Text = "Inactive";
                }

                if (e.Row.Cells[20].Text.Trim() == eValidDateStatus.Suspended.ToString("d"))
                {
                    e.Row.Cells[20].Text = "Suspended";
                }

                // Status codes become labels here, before the end-date check below, because that
                // check compares against the label "Post Issues Rejection" and not the code "PIR".
                // "CREJ" also disables modify.
                if (e.Row.Cells[14].Text.Trim() == "REJ")
                {
                    e.Row.Cells[14].Text = "Rejected";
                }

                if (e.Row.Cells[14].Text.Trim() == "RREJ")
                {
                    e.Row.Cells[14].Text = "Revision Rejected";
                }

                if (e.Row.Cells[14].Text.Trim() == "CREJ")
                {
                    e.Row.Cells[14].Text = "Cancellation Rejected";
                    lnkModify.Enabled = false;
                }

                if (e.Row.Cells[14].Text.Trim() == "PIR")
                {
                    e.Row.Cells[14].Text = "Post Issues Rejection";
                }

                // Short-circuit evaluation means cell 17 is parsed as an integer only when cell 27
                // is "Y". Modify is disabled once that count reaches the configured number of
                // revisions allowed.
                if (e.Row.Cells[27].Text.Trim() == "Y" && Convert.ToInt32(e.Row.Cells[17].Text.Trim()) >= IPOConfigManager.IPO_NO_OF_REVISIONS_ALLOWED)
                {
                    lnkModify.Enabled = false;
                }

                // When IPO_ALLOW_MODIFY_IN_EI is not "ON", the combination of cell 27 "Y" and cell
                // 28 "N" disables modify.
                if (IPOConfigManager.IPO_ALLOW_MODIFY_IN_EI != "ON" && e.Row.Cells[27].Text.Trim() == "Y" && e.Row.Cells[28].Text.Trim() == "N")
                {
                    lnkModify.Enabled = false;
                }

                // For a non-admin inactive user, modify is disabled and the client status is not
                // checked. Otherwise, a row whose ClientStatus is "Inactive" disables modify.
                if (!GenericConfigManager.IsAdminUser && IsInactiveUser)
                {
                    lnkModify.Enabled = false;
                }
                else if (row["ClientStatus"].ToString().Trim() == "Inactive")
                {
                    lnkModify.Enabled = false;
                }

                // An empty EndDate skips every date rule, leaving modify as the rules above set
                // it.
                if (Convert.ToString(row["EndDate"]) != "")
                {
                    DateTime dtRecordEndDate = Convert.ToDateTime(Convert.ToString(row["EndDate"]));
                    // Admins compare whole days. After the end date, only the post-issue statuses
                    // keep modify, and only within IPO_PIMODIFICATION_ALLOWED_DAYS and only while
                    // cell 27 is not "Y". For example, with 2 allowed days, modify stays enabled
                    // two days after the end date and is disabled on the third.
                    if (GenericConfigManager.IsAdminUser)
                    {
                        if (dtRecordEndDate.Date < DateTime.Now.Date)
                        {
                            if (e.Row.Cells[14].Text.Trim() != "PI Modification Request" && e.Row.Cells[14].Text.Trim() != "Post Issues Rejection")
                            {
                                lnkModify.Enabled = false;
                            }
                            else if (e.Row.Cells[14].Text.Trim() == "PI Modification Request" || e.Row.Cells[14].Text.Trim() == "Post Issues Rejection")
                            {
                                if (e.Row.Cells[27].Text.Trim() == "Y" || dtRecordEndDate.AddDays(IPOConfigManager.IPO_PIMODIFICATION_ALLOWED_DAYS).Date < DateTime.Now.Date)
                                {
                                    lnkModify.Enabled = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Non-admins shift the end time by the hour and minute of dtConfigureTime,
                        // subtracting when sAddSubtract is "-" and adding otherwise; its date part
                        // is ignored. For example, an end time of 17:00 with 01:30 and "-" gives
                        // 15:30.
                        if (Convert.ToString(row["dtConfigureTime"]) != "")
                        {
                            DateTime dtConfigTime = Convert.ToDateTime(Convert.ToString(row["dtConfigureTime"]));
                            string csOperation = row["sAddSubtract"].ToString();
                            int nOperation = 1;
                            if (csOperation == "-")
                            {
                                nOperation = -1;
                            }
                            else
                            {
                                nOperation = 1;
                            }
                            int nHour = dtConfigTime.Hour * nOperation;
                            int nMinute = dtConfigTime.Minute * nOperation;
                            dtRecordEndDate = dtRecordEndDate.AddHours(nHour);
                            dtRecordEndDate = dtRecordEndDate.AddMinutes(nMinute);
                        }

                        // The comparison uses the full time, and at exactly the cutoff the link is
                        // already disabled.
                        if (dtRecordEndDate <= DateTime.Now)
                        {
                            lnkModify.Enabled = false;
                        }
                    }
                }
            }
            // Header captions are translated through ResourceManager on every bind.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                for (int iCnt = 0; iCnt < e.Row.Cells.Count; iCnt++)
                {
                    // Setting a cell's Text removes its sort link: the link's own text is translated instead
                    if (e.Row.Cells[iCnt].HasControls() && e.Row.Cells[iCnt].Controls[0] is LinkButton)
                    {
                        LinkButton lnkSort = (LinkButton)e.Row.Cells[iCnt].Controls[0];
                        lnkSort.Text = ResourceManager.GetCultureSpecificNames(lnkSort.Text);
                        continue;
                    }
                    e.Row.Cells[iCnt].Text = ResourceManager.GetCultureSpecificNames(e.Row.Cells[iCnt].Text);
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmRejectionReport.aspx", "grdRejectionReport_RowDataBound", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    protected void grdRejectionReport_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            // Sort and Page commands reach this event too: only View and Modify carry a row index
            if (e.CommandName != "View" && e.CommandName != "Modify")
            {
                return;
            }
            // CommandArgument holds the RowIndex stamped in RowCreated. On a paged grid this is
            // the index within the current page, which matches DataKeys because it holds only the
            // current page's keys.
            int nRowIndx = Convert.ToInt32(e.CommandArgument);
            DataKey dkey = grdRejectionReport.DataKeys[nRowIndx];
            // The data keys must include sIPOCode, nApplicationNo and nOfferType, or these lookups
            // throw and are logged. The IPO code is upper-cased before it goes into the URL.
            string csIPOCode = dkey["sIPOCode"].ToString().ToUpper();
            string csApplicationNo = dkey["nApplicationNo"].ToString();
            string csOfferType = dkey["nOfferType"].ToString();
            string csRevision = "";

            if (e.CommandName == "View")
            {
                // Passing false means the request is not ended here, so no ThreadAbortException is
                // raised and the rest of the page lifecycle still runs before the redirect is
                // sent. Revision is always empty from this page.
                Response.Redirect("frmBidTransactionNew.aspx?IPOCode=" + csIPOCode + "&ApplicationNo=" + csApplicationNo
                        + "&BidMode=" + (int)eIPOBidMode.View + "&Revision=" + csRevision + "&OfferType=" + csOfferType, false);
            }
            if (e.CommandName == "Modify")
            {
                Response.Redirect("frmBidTransactionNew.aspx?IPOCode=" + csIPOCode + "&ApplicationNo=" + csApplicationNo
                        + "&BidMode=" + (int)eIPOBidMode.Modify + "&Revision=" + csRevision + "&OfferType=" + csOfferType, false);
            }

        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmRejectionReport.aspx", "grdRejectionReport_RowCommand", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// RowCreated also runs when rows are rebuilt from view state on a postback, unlike
    /// RowDataBound. That is why the link CommandArguments and the header sort image are set here.
    /// </summary>
    protected void grdRejectionReport_RowCreated(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                int nSortedColIdx = GetSortColumnIndex();
                if (nSortedColIdx != -1)
                {
                    AddSortImage(nSortedColIdx, e.Row);
                }
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lnkView = (LinkButton)e.Row.Cells[2].FindControl("lnkView");
                lnkView.CommandArgument = Convert.ToString(e.Row.RowIndex);

                LinkButton lnkModify = (LinkButton)e.Row.Cells[0].FindControl("lnkModify");
                lnkModify.CommandArgument = Convert.ToString(e.Row.RowIndex);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmRejectionReport.aspx", "grdRejectionReport_RowCreated", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Any Edit command is cancelled, so the grid never switches a row into edit mode.
    /// </summary>
    protected void grdRejectionReport_RowEditing(object sender, GridViewEditEventArgs e)
    {
        e.Cancel = true;
    }

    /// <summary>
    /// The data source is not kept between requests, so a page change has to query again with the
    /// current filters.
    /// </summary>
    protected void grdRejectionReport_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            grdRejectionReport.PageIndex = e.NewPageIndex;
            BindRejectionReport();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmRejectionReport.aspx", "grdRejectionReport_PageIndexChanging", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Sorts by the clicked column, ascending first and reversed on the next click
    /// </summary>
    protected void grdRejectionReport_Sorting(object sender, GridViewSortEventArgs e)
    {
        try
        {
            string csSortDir = "ASC";
            // Clicking column A gives ASC, clicking A again gives DESC, a third click gives ASC,
            // and clicking column B at any point restarts with ASC.
            if (Convert.ToString(ViewState["sortExpr"]) == e.SortExpression && Convert.ToString(ViewState["sortDir"]) == "ASC")
            {
                csSortDir = "DESC";
            }
            ViewState["sortExpr"] = e.SortExpression;
            ViewState["sortDir"] = csSortDir;
            BindRejectionReport();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmRejectionReport.aspx", "grdRejectionReport_Sorting", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Collects the filters from the controls, always asks for status "REJ", binds the result with
    /// the stored sort, and sets which payment columns are visible.
    /// </summary>
    public void BindRejectionReport()
    {
        try
        {
            string sSubBrokerName = string.Empty;
            string sSubBrokerShortName = string.Empty;
            // Only sub-broker option "2" shows the name and code boxes and sends their text. Any
            // other option sends empty strings. The option value itself is always converted to an
            // int and passed on.
            if (ddlSubBroker.SelectedValue == "2")
            {
                txtSubBroker.Style.Add("display", "block");
                lblSubBroker.Style.Add("display", "block");
                txtSubBrokerCode.Style.Add("display", "block");
                lblSubBrokerCode.Style.Add("display", "block");
                sSubBrokerName = txtSubBroker.Text.ToUpper().Trim();
                // The name is upper-cased, while the code only goes through ReplaceApostrophe.
                sSubBrokerShortName = IPOCommonMethods.ReplaceApostrophe(txtSubBrokerCode.Text.Trim());
            }

            string csFromDate = string.Empty;
            string csToDate = string.Empty;
            string csIPOCode = ddlIPOCode.SelectedValue;
            string csExchangeID = ddlExch.SelectedValue;
            string sStatus = "REJ";
            bool bIsFilterClient = false;
            bool bIsWalkinClient = false;
            string groupId = string.Empty;
            string sClientId = string.Empty;

            // The validator uses the same conversion, so both work on identical date strings.
            csFromDate = IPOCommonMethods.ConvertToNormalDate(txtStartDate.Text);
            csToDate = IPOCommonMethods.ConvertToNormalDate(txtEndDate.Text);

            // For admins, walk-in comes from chkManual, and the client filter applies only when
            // the radio value is "1". Non-admins are always filtered to their own group and user
            // id.
            if (GenericConfigManager.IsAdminUser)
            {
                if (chkManual.Checked)
                {
                    bIsWalkinClient = true;
                }

                if (rblClient.SelectedValue == "1")
                {
                    bIsFilterClient = true;
                    sClientId = ClientIdSearchUC.ClientId;
                    groupId = ClientIdSearchUC.GroupId;
                }
            }
            else
            {
                bIsFilterClient = true;
                groupId = SessionManager.GetLoggedinUser.GroupId;
                sClientId = SessionManager.GetLoggedinUser.UserId;
            }

            Reports rpt = new Reports(SessionManager.GetLoggedinUser.UserInfo.IPOWEBConString);

            // Sends both the chosen client and the logged-in user and group, together with the
            // admin flag.
            GenericResponse gaRes = rpt.GetModificationRejectionReport(csIPOCode, csExchangeID, sStatus, bIsFilterClient, bIsWalkinClient, sClientId,
                groupId, csFromDate, csToDate, Convert.ToInt32(ddlSubBroker.SelectedValue), sSubBrokerName, GenericConfigManager.IsAdminUser, SessionManager.GetLoggedinUser.UserId, SessionManager.GetLoggedinUser.GroupId, sSubBrokerShortName,Convert.ToInt32(ddlOfferType.SelectedValue));

            // On a null dataset or a false status, the grid is not rebound and the export area is
            // left as it was.
            if (gaRes.ResponseDataset != null && gaRes.ResponseStatus)
            {
                DataTable dt = gaRes.ResponseDataset.Tables[0];
                DataView dvRejectionReport = dt.DefaultView;

                // Both keys are written together by the Sorting handler. The sort string has the
                // form "expression ASC" or "expression DESC".
                if (ViewState["sortExpr"] != null && ViewState["sortDir"] != null)
                {
                    dvRejectionReport.Sort = Convert.ToString(ViewState["sortExpr"]) + " " + Convert.ToString(ViewState["sortDir"]);
                }

                if (dt.Rows.Count > 0)
                {
                    divExport.Style.Add("display", "block");
                }
                else
                {
                    divExport.Style.Add("display", "none");
                }

                // IsValid keeps the result of the last validation. It stays true until Validate
                // runs, so the first-load bind and postbacks that do not validate show the data.
                if (cvIPOTransaction.IsValid)
                {
                    if (dt.Rows.Count > 0)
                    {
                        divExport.Style.Add("display", "block");
                    }

                    grdRejectionReport.DataSource = dvRejectionReport;
                }
                else
                {
                    divExport.Style.Add("display", "none");
                }

                // DataBind runs even when validation failed. With no data source set, the grid
                // binds with no rows.
                grdRejectionReport.DataBind();
            }

            //Payment Mode Columns
            //Displaying Payment Bank, Branch & Payment Account No. when IPO Payment Mode is 1 or 3, otherwise hiding them.
            if (IPOConfigManager.IPO_PAYMENT_MODES == "1" || IPOConfigManager.IPO_PAYMENT_MODES == "3")
            {
                grdRejectionReport.Columns[32].Visible = true;
                // In this branch column 33 is only ever hidden, never shown.
                if (IPOConfigManager.IPO_ASBA_BRANCH_FIELD_DISPLAY == "OFF")
                {
                    grdRejectionReport.Columns[33].Visible = false;
                }
                grdRejectionReport.Columns[34].Visible = true;
                grdRejectionReport.Columns[35].Visible = true;
            }
            else
            {
                grdRejectionReport.Columns[32].Visible = false;
                grdRejectionReport.Columns[33].Visible = false;
                grdRejectionReport.Columns[34].Visible = false;
                grdRejectionReport.Columns[35].Visible = false;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmRejectionReport.aspx", "BindRejectionReport", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #endregion [Grid Events]

    #region [Button Events]

    /// <summary>
    /// Rebinds with the current filters. The sub-broker text box is disabled while walk-in is
    /// checked.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            BindRejectionReport();
            ddlIPOCode.Focus();
            if (chkManual.Checked)
            {
                txtSubBroker.Enabled = false;
            }
            else
            {
                txtSubBroker.Enabled = true;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmRejectionReport.aspx", "btnSubmit_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #endregion [Button Events]

    #region [Validation]

    protected void cvIPOTransaction_ServerValidate(object source, ServerValidateEventArgs args)
    {
        try
        {
            // All checks run and their messages are collected as HTML list items, so the user sees
            // every problem at once.
            string strValidator = string.Empty;
            string sFromDate;
            string sToDate;
            string sCurrentDate = String.Empty;

            sFromDate = IPOCommonMethods.ConvertToNormalDate(txtStartDate.Text);
            sToDate = IPOCommonMethods.ConvertToNormalDate(txtEndDate.Text);
            // The current date is formatted and parsed back so that its time of day is dropped and
            // the comparisons are by whole day.
            sCurrentDate = DateTime.Now.ToString("dd-MMM-yyyy");

            if (GenericConfigManager.IsAdminUser)
            {
                if (rblClient.SelectedValue == "1")
                {
                    // An empty ClientId is reported before any lookup. A non-empty one is checked
                    // with its GroupId.
                    if (ClientIdSearchUC.ClientId == string.Empty)
                    {
                        strValidator = strValidator + "<br/><li>Please enter ClientId";
                    }
                    else if (!ClientIdSearchUC.ValidateClientId(ClientIdSearchUC.ClientId, ClientIdSearchUC.GroupId))
                    {
                        strValidator = strValidator + "<br/><li>" + MsgManager.GetMsgCodeValue("WA287");
                    }
                }
            }

            //if Begin date is greater than current date throw error message
            //if Begin date is greater than End Date throw error message
            if (Convert.ToDateTime(sFromDate) > Convert.ToDateTime(sToDate))
            {
                strValidator = strValidator + "<br/><li>From date cannot be greater than To date";
            }
            else if (Convert.ToDateTime(sFromDate) > Convert.ToDateTime(sCurrentDate))
            {
                strValidator = strValidator + "<br/><li>From date should be less than or equal to current date";
            }
            if (Convert.ToDateTime(sToDate) > Convert.ToDateTime(sCurrentDate))
            {
                strValidator = strValidator + "<br/><li>To date should be less than or equal to current date";
            }

            if (strValidator.Length > 0)
            {
                args.IsValid = false;
                // Shows the collected messages through the BasePage helper.
                ShowCustomizedErrorMessage(strValidator, Page, this.GetType());
            }
            else
            {
                args.IsValid = true;
            }
        }
        catch (Exception ex)
        {
            // A date that cannot be parsed lands here. The validator is then invalid, no message
            // is shown, and the error is only logged.
            args.IsValid = false;
            ErrorLog.WriteLog("frmRejectionReport.aspx", "cvIPOTransaction_ServerValidate", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #endregion [Validation]

    /// <summary>
    /// Hides the link columns and the helper columns, turns paging off so every row is rendered,
    /// rebinds, and writes the grid's HTML as an .xls attachment that Excel opens.
    /// </summary>
    protected void imgExcel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            grdRejectionReport.Columns[0].Visible = false;
            grdRejectionReport.Columns[2].Visible = false;
            grdRejectionReport.Columns[26].Visible = false;
            grdRejectionReport.Columns[27].Visible = false;
            grdRejectionReport.Columns[28].Visible = false;
            grdRejectionReport.Columns[29].Visible = false;
            grdRejectionReport.Columns[30].Visible = false;
            grdRejectionReport.Columns[31].Visible = false;

            if (!GenericConfigManager.IsAdminUser)
            {
                grdRejectionReport.Columns[18].Visible = false;
                grdRejectionReport.Columns[19].Visible = false;
                grdRejectionReport.Columns[20].Visible = false;
                grdRejectionReport.Columns[21].Visible = false;
                grdRejectionReport.Columns[22].Visible = false;
                grdRejectionReport.Columns[24].Visible = false;
                grdRejectionReport.Columns[25].Visible = false;
                grdRejectionReport.Columns[26].Visible = false;
            }

            // Paging is turned off before the bind so that the whole result is rendered, and it is
            // turned back on after rendering.
            grdRejectionReport.AllowPaging = false;
            BindRejectionReport();

            string attachment = "RejectionReport_" + System.DateTime.Now.ToString("ddMMMyyyy") + ".xls";
            // Defines a "text" class that Excel reads as text number format. It affects only cells
            // that carry that class.
            string sStyle = "<style> .text { mso-number-format:\\@; } </style>";
            Response.ClearContent();
            Response.AddHeader("content-disposition", "attachment; filename=" + attachment);
            Response.ContentType = "application/excel";
            StringWriter sw = new StringWriter();
            HtmlTextWriter htw = new HtmlTextWriter(sw);
            // Rendering the grid on its own outside the form works only because
            // VerifyRenderingInServerForm is overridden below.
            grdRejectionReport.RenderControl(htw);
            Response.Write(sStyle);
            Response.Write(sw.ToString());
            grdRejectionReport.AllowPaging = true;
            // Mono does not always stop the page at Response.End: the file is sent and anything after it suppressed
            Response.Flush();
            Response.SuppressContent = true;
            Response.End();
        }
        catch (System.Threading.ThreadAbortException)
        {
            // Response.End ends the request this way once the file is written
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmRejectionReport.aspx", "imgExcel_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Selecting OFS disables the walk-in checkbox. Its Checked value is left as it is and is still
    /// read by BindRejectionReport.
    /// </summary>
    protected void ddlOfferType_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            int nOfferType = Convert.ToInt32(ddlOfferType.SelectedValue);
            if (nOfferType == (int)eIPOOfferType.OFS)
            {
                chkManual.Enabled = false;
            }
            else
            {
                chkManual.Enabled = true;
            }

            // IPO codes are reloaded for the new offer type before the report is rebound.
            BindIPOCodes(nOfferType);
            BindRejectionReport();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmRejectionReport.aspx", "ddlOfferType_SelectedIndexChanged", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #region [User Defined Functions]

    protected void btnGo_Click(object sender, EventArgs e)
    {
        
    }

    #endregion [User Defined Functions]

    /// <summary>
    /// Left empty so that RenderControl can render the grid by itself for the Excel export without
    /// the server-form check throwing.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }

    /// <summary>
    /// Returns the index of the first column whose SortExpression equals the stored "sortExpr" as a
    /// string, or -1 when none matches.
    /// </summary>
    private int GetSortColumnIndex()
    {
        // Iterate through the Columns collection to determine the index
        // of the column being sorted.
        foreach (DataControlField field in grdRejectionReport.Columns)
        {
            if (field.SortExpression == Convert.ToString(ViewState["sortExpr"]))
            {
                return grdRejectionReport.Columns.IndexOf(field);
            }
        }
        return -1;
    }

    /// <summary>
    /// An "ASC" direction gets the up image. Any other value, including a missing one, gets the
    /// down image. The image is appended after the header cell's existing controls.
    /// </summary>
    private void AddSortImage(int columnIndex, GridViewRow headerRow)
    {
        // Create the sorting image based on the sort direction.  
        Image sortImage = new Image();


        if (Convert.ToString(ViewState["sortDir"]) == "ASC")
        {
            sortImage.ImageUrl = BasePage.IMAGESFolder + "bup.gif";
            sortImage.AlternateText = "Ascending Order";
        }
        else
        {
            sortImage.ImageUrl = BasePage.IMAGESFolder + "bdown.gif";
            sortImage.AlternateText = "Descending Order";
        }

        // Add the image to the appropriate header cell.
        headerRow.Cells[columnIndex].Controls.Add(sortImage);
    }

    #endregion [Events]
}
