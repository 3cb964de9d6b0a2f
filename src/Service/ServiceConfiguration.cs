/*
 * Holds the base addresses and the relative route templates that RestService fills with
 * string.Format and appends to URL. Each route selects a controller and method through the c and m
 * query parameters, and the {n} placeholders are filled in argument order.
 */
namespace RenvoRia.Service
{
    public class ServiceConfiguration
    {
        /// <summary>
        /// These fields are public, static and mutable, so reassigning one changes the target for
        /// every later call in the process.
        /// </summary>
        public static string URL = "https://rfid-au.retail.example/";
        /// <summary>
        /// Base for the OData GET; RestService appends the $format, $filter and sap-client query
        /// directly rather than through a template.
        /// </summary>
        public static string SAPURL = "https://api-gw-sap-prod.retail.example/fms-odata/ZRFID_IF004_SRV/ZA_RFID_IF004_CC";

        #region Login
        public static string postLoginURL = "api.php?c=user&m=login&uname={0}&deviceType={1}";
        #endregion 

        #region Inbound
        public static string getInboundPendingListURL = "api.php?c=inbound&m=pending&storeCode={0}";

        public static string postInboundSubmitListURL = "api.php?c=inbound&m=submit&userID={0}";
        #endregion

        #region Outbound
        public static string getOutboundListURL = "api.php?c=stores&m=exceptList&storeCode={0}";

        /// <summary>
        /// Six slots; the consolidated variant below is identical except that it lacks
        /// toStoreLocation.
        /// </summary>
        public static string postOutboundSubmitListURL = "api.php?c=outbound&m=submit&fromStoreCode={0}&toStoreCode={1}&userID={2}&transferType={3}&id={4}&toStoreLocation={5}";
        public static string postOutboundConsolidatedSTSubmitListURL = "api.php?c=outbound&m=submit&fromStoreCode={0}&toStoreCode={1}&userID={2}&transferType={3}&id={4}";
 
        public static string getOutboundPendingListURL = "api.php?c=outbound&m=pending&storeCode={0}";

       



        #endregion

        #region Stock Take
        public static string getStockTakePendingListURL = "api.php?c=soh&m=pending&storeCode={0}&category={1}&brand={2}&gender={3}";

        public static string postSubmitStockTakeListURL = "api.php?c=soh&m=submit&userID={0}";

        public static string postSubmitStockTakeFileURL = "api.php?c=soh&m=mail&fileName={0}";
        #endregion

        #region Stock Take Selection
        public static string postStockTakeSelectionListURL = "api.php?c=soh&m=getFilters&storeCode={0}";
        #endregion

        #region GTIN Pattern
        public static string postGTINPatternListURL = "api.php?c=gis1&m=listAll";
        #endregion

        #region Passcode

        public static string postPasscodeURL = "api.php?c=passcode&m=checkCode&code={0}";
        #endregion
    }








}
