/*
 * Business layer of the IPO rejection report. It holds the code enums, typed reads of appSettings,
 * lookups of IPO codes and exchanges, and the parameterized report query. Every query goes through
 * GenericResponse.GetData, which binds its values in order to @p0, @p1 and so on.
 */
using System;
using System.Configuration;
using System.Globalization;
using FT.GenericBL;

namespace FT.IPOBL
{
    #region [Enums]

    public enum eIPOOfferType { IPO = 1, FPO = 2, OFS = 3 }
    public enum eIPOPageStructure { RejectionReport = 12 }
    public enum eIPOExchanges { NSE = 1, BSE = 2, MSE = 3 }
    public enum ePaymentMode { PaymentGateway = 1, Cheque = 2, ASBA = 3 }
    /// <summary>
    /// The numbers match the CASE in the report query, which shows 1, 2 and 3 as Active, Inactive
    /// and Suspended. BasePage.IsInactiveUser compares the session user's Status against InActive
    /// (2).
    /// </summary>
    public enum eValidDateStatus { Active = 1, InActive = 2, Suspended = 3 }
    public enum eIPOBidMode { View = 1, Modify = 2 }

    #endregion [Enums]

    /// <summary>
    /// IPO settings (web.config appSettings)
    /// </summary>
    public static class IPOConfigManager
    {
        public static string OFS_ALLOWED { get { return ConfigurationManager.AppSettings["OFS_ALLOWED"]; } }
        /// <summary>
        /// Convert.ToInt32 turns a missing key (null) into 0 and throws FormatException on text
        /// that is not a number. The same holds for IPO_PIMODIFICATION_ALLOWED_DAYS.
        /// </summary>
        public static int IPO_NO_OF_REVISIONS_ALLOWED { get { return Convert.ToInt32(ConfigurationManager.AppSettings["IPO_NO_OF_REVISIONS_ALLOWED"]); } }
        public static string IPO_ALLOW_MODIFY_IN_EI { get { return ConfigurationManager.AppSettings["IPO_ALLOW_MODIFY_IN_EI"]; } }
        public static int IPO_PIMODIFICATION_ALLOWED_DAYS { get { return Convert.ToInt32(ConfigurationManager.AppSettings["IPO_PIMODIFICATION_ALLOWED_DAYS"]); } }
        public static string IPO_PAYMENT_MODES { get { return ConfigurationManager.AppSettings["IPO_PAYMENT_MODES"]; } }
        public static string IPO_ASBA_BRANCH_FIELD_DISPLAY { get { return ConfigurationManager.AppSettings["IPO_ASBA_BRANCH_FIELD_DISPLAY"]; } }
    }

    /// <summary>
    /// Methods shared by the IPO pages
    /// </summary>
    public static class IPOCommonMethods
    {
        /// <summary>
        /// IPO codes (sIPOCode) of the offer type
        /// </summary>
        public static GenericResponse GetIPOCodes(string csConString, int nOfferType)
        {
            return GenericResponse.GetData(csConString, "SELECT sIPOCode FROM IPOs WHERE nOfferType = @p0 ORDER BY sIPOCode", nOfferType);
        }

        /// <summary>
        /// Exchanges (nExchangeID, sExchangeName)
        /// </summary>
        public static GenericResponse GetExchanges(string csConString)
        {
            return GenericResponse.GetData(csConString, "SELECT nExchangeID, sExchangeName FROM Exchanges ORDER BY nExchangeID");
        }

        public static string ReplaceApostrophe(string csText)
        {
            // Doubles each single quote so the text can sit inside a SQL string literal; for
            // example, O'Neil becomes O''Neil. A null argument throws.
            return csText.Replace("'", "''");
        }

        /// <summary>
        /// Date picker text (dd/MM/yyyy) to dd-MMM-yyyy
        /// </summary>
        public static string ConvertToNormalDate(string csDate)
        {
            // The trimmed text must match dd/MM/yyyy exactly or ParseExact throws FormatException.
            // Invariant culture keeps the month abbreviation in English whatever the thread
            // culture is.
            return DateTime.ParseExact(csDate.Trim(), "dd/MM/yyyy", CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// IPO reports
    /// </summary>
    public class Reports
    {
        /// <summary>
        /// Connection string given at construction and used by every report query of this instance.
        /// </summary>
        private string m_csConString;

        public Reports(string csConString)
        {
            m_csConString = csConString;
        }

        /// <summary>
        /// Bid applications of the status (REJ: every rejection status) that match the filters
        /// </summary>
        public GenericResponse GetModificationRejectionReport(string csIPOCode, string csExchangeID, string csStatus, bool bIsFilterClient,
            bool bIsWalkinClient, string csClientId, string csGroupId, string csFromDate, string csToDate, int nSubBrokerType,
            string csSubBrokerName, bool bIsAdmin, string csUserId, string csUserGroupId, string csSubBrokerShortName, int nOfferType)
        {
            // '-1' for the IPO code or exchange means any. Status REJ matches RREJ, CREJ and PIR.
            // @p3 and @p4 switch the client and walk-in (sManual = 'Y') filters on. Sub-broker
            // type 1 keeps rows without a sub-broker code, and type 2 keeps rows with one whose
            // upper-cased name and code start with the given texts. A non-admin (@p11 not 1) sees
            // only rows of its own client id and group.
            string csQuery = "SELECT a.*, i.nOfferType, i.EndDate, i.dtConfigureTime, i.sAddSubtract, u.sUserName AS sClientName, u.nStatus AS nClientStatus,"
                + " CASE u.nStatus WHEN 1 THEN 'Active' WHEN 2 THEN 'Inactive' WHEN 3 THEN 'Suspended' END AS ClientStatus"
                + " FROM Applications a JOIN IPOs i ON i.sIPOCode = a.sIPOCode LEFT JOIN Users u ON u.sUserId = a.sClientId"
                + " WHERE (@p0 = '-1' OR a.sIPOCode = @p0) AND (@p1 = '-1' OR a.nExchangeID = @p1)"
                + " AND (a.sStatus = @p2 OR (@p2 = 'REJ' AND a.sStatus IN ('RREJ', 'CREJ', 'PIR')))"
                + " AND (@p3 = 0 OR (a.sClientId = @p5 AND a.nGroupId = @p6)) AND (@p4 = 0 OR a.sManual = 'Y')"
                + " AND a.dtApplicationDate BETWEEN @p7 AND @p8"
                + " AND (@p9 <> 1 OR a.sSubBrokerCode = '')"
                + " AND (@p9 <> 2 OR (a.sSubBrokerCode <> '' AND upper(a.sSubBroker) LIKE @p10 || '%' AND a.sSubBrokerCode LIKE @p14 || '%'))"
                + " AND (@p11 = 1 OR (a.sClientId = @p12 AND a.nGroupId = @p13)) AND i.nOfferType = @p15 ORDER BY a.nApplicationNo";
            // The position of each value is its @p index, so the order must follow the query.
            // Booleans become 1 or 0. The dates are parsed under the current culture and sent as
            // yyyy-MM-dd text for the BETWEEN comparison.
            return GenericResponse.GetData(m_csConString, csQuery, csIPOCode, csExchangeID, csStatus, bIsFilterClient ? 1 : 0,
                bIsWalkinClient ? 1 : 0, csClientId, csGroupId, Convert.ToDateTime(csFromDate).ToString("yyyy-MM-dd"),
                Convert.ToDateTime(csToDate).ToString("yyyy-MM-dd"), nSubBrokerType, csSubBrokerName, bIsAdmin ? 1 : 0,
                csUserId, csUserGroupId, csSubBrokerShortName, nOfferType);
        }
    }
}
