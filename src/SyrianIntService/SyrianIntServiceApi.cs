/*
 * Sends pending bills from the database to the tax service over HTTP. SendAllBillNotSync loads
 * company settings and gets a token through LoginOnSyrianTaxSys. It then calls GetAllBillNotSync,
 * which fetches the pending bills and passes each one to AddBillSyrianTaxSys. Successful bills are
 * recorded by AddBillIntegration, and rejected ones by AddBillNotSync inside AddBillSyrianTaxSys.
 * The instance keeps shared state in companyInformation (the source of the service URL), token,
 * and the bills list, whose entries AddBillSyrianTaxSys replaces by index. SendAllBillNotSync
 * therefore has to run first, because the other methods read the URL and the token it sets.
 */
using ClassLibrary;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using SyrianIntClassLibrary;
namespace SyrianIntService
{
    /// <summary>
    /// Sends unsent bills to the tax service: logs in for a bearer token, then posts each bill and
    /// records the outcome in daldatraBillIntegration.
    /// </summary>
    public class SyrianIntServiceApi
    {
        /// <summary>
        /// Filled by GetAllBillNotSync. AddBillSyrianTaxSys finds a bill here by ID to store the
        /// service response, so the bill it is given must already be in this list.
        /// </summary>
        List<BillWithDataRespons> bills = new List<BillWithDataRespons> ();
        public JsonSettingInfo JsonSettingInfo = new JsonSettingInfo();
        public LoginInfo loginInfo = new LoginInfo();
        /// <summary>
        /// Stays empty until a login succeeds. An empty value is how SendAllBillNotSync recognises
        /// a failed login.
        /// </summary>
        public string token = "";
        public string baseUrl = "";
        public CompanyInformation companyInformation = new CompanyInformation();
        SyrianIntServiceQuery syrianIntServiceQuery = new SyrianIntServiceQuery();
        public  ILogger _logger;

        public async Task SendAllBillNotSync(ILogger _logger)
        {
            try
            {
                companyInformation = syrianIntServiceQuery.GetCompanyInfo(_logger, JsonSettingInfo);
                loginInfo.userName = companyInformation.Account;
                loginInfo.passWord = companyInformation.Password;
                
                loginInfo.taxNumber = companyInformation.TaxNum;
                 // companyInformation must be loaded before this call, because LoginOnSyrianTaxSys
                 // builds its URL from companyInformation.Url.
                 token = await LoginOnSyrianTaxSys(_logger);
                if (token != "")
                {
                    await GetAllBillNotSync(_logger);
                }
                else
                {
                    // The catch just below takes this throw, so a failed login ends the run with
                    // one logged error and no bills sent.
                    throw new Exception("syrian Error on  Token");
                }
            }
            catch(Exception ex)
            {
                _logger.LogError("syrian SendAllBillNotSync " + ex.Message);
            }
        }

        public async Task<List<BillWithDataRespons>> GetAllBillNotSync(ILogger _logger)
        {
            try
            {
                // The query also reloads company info from the database, which refreshes the
                // static start date it filters on.
                bills = syrianIntServiceQuery.GetAllBillNotSync(_logger, JsonSettingInfo);
                for (int i = 0; i < bills.Count; i++)
                {
                    _logger.LogInformation("bill id" + bills[i].Bill.ID.ToString());
                    string code = await AddBillSyrianTaxSys(bills[i]);
                    // A non-empty code comes back only when the service reported success. Failed
                    // bills were already recorded as unsent inside AddBillSyrianTaxSys, so only
                    // successes are recorded here.
                    if (code != "")
                    {
                        syrianIntServiceQuery.AddBillIntegration(_logger, bills[i], JsonSettingInfo, companyInformation);
                    }

                }
                return bills;
            }
            catch(Exception ex)
            {
                _logger.LogError("GetAllBillNotSync " + ex.Message);
                // Returns whatever was loaded, which may include bills that were processed before
                // the exception.
                return bills;
            }
            
        }
        public async Task<string> AddBillSyrianTaxSys(BillWithDataRespons billWithDataRespons)
        {
            try
            {
                // This local shadows the baseUrl field, so the field stays unused by this method.
                string baseUrl = companyInformation.Url + "/liveapi/api/Bill/AddFullBill";
                using (var client = new System.Net.Http.HttpClient())
                {
                    StringContent contents = new StringContent(JsonConvert.SerializeObject(billWithDataRespons.Bill), Encoding.UTF8, "application/json");
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    // The body is only the Bill part serialized to JSON. The token is sent back
                    // with the Bearer scheme.
                    HttpResponseMessage result = await client.PostAsync(baseUrl, contents);
                  
                    // The index is found after the response arrives so the list entry can be
                    // replaced with the updated object. This relies on GetAllBillNotSync having
                    // filled bills.
                    int index = bills.FindIndex(a => a.Bill.ID == billWithDataRespons.Bill.ID);
                    if (result.IsSuccessStatusCode)
                    {
                        string json = await result.Content.ReadAsStringAsync();
                        AddBillResult addBillResult = JsonConvert.DeserializeObject<AddBillResult>(json);
                        // The parsed response is attached to the bill because AddBillIntegration
                        // and AddBillNotSync later read its data fields (code, randomNumber,
                        // billDate).
                        billWithDataRespons.DataBill = addBillResult;

                        bills[index] = billWithDataRespons;

                        if (addBillResult.succeed)
                        {
                            // The numeric code is turned into text. Any non-empty result tells the
                            // caller to record the bill as sent.
                            return  addBillResult.data.code.ToString();

                        }
                        else
                        {
                            // The request reached the service but it reported failure, so the bill
                            // is recorded as unsent and the method falls through to return "".
                            syrianIntServiceQuery.AddBillNotSync(_logger, bills[index], JsonSettingInfo);
                            _logger.LogError("AddBillSyrianTaxSys AddFullBill" + addBillResult.message);
                        }

                    }
                    else
                    {
                        // For a non-success HTTP status, the reason phrase is stored as the bill's
                        // message before it is recorded as unsent.
                        billWithDataRespons.DataBill.message = result.ReasonPhrase;
                        bills[index] = billWithDataRespons;
                        syrianIntServiceQuery.AddBillNotSync(_logger, bills[index], JsonSettingInfo);
                        _logger.LogError("AddBillSyrianTaxSys AddFullBill " + result.ReasonPhrase);
                    }
                }
            }
            catch(Exception ex)
            {
                _logger.LogError("AddBillSyrianTaxSys AddFullBill " + ex.Message);
            }
            // An empty string is the single signal for "not sent", whether from a service refusal,
            // an HTTP error or an exception.
            return "";
        }
       
        /// <summary>
        /// Credentials are read again from daldatraFileinfo rather than taken from the loginInfo
        /// field.
        /// </summary>
        public async Task<string> LoginOnSyrianTaxSys(ILogger _logger)
        {
            string token = "";
            try
            {

                // Like AddBillSyrianTaxSys, this uses a local URL built from the company URL read
                // from the database.
                string baseUrl = companyInformation.Url + "/liveapi/api/account/AccountingSoftwarelogin";
                LoginInfo loginInfo = new SyrianIntServiceQuery().GetLogInfo(_logger, JsonSettingInfo);
                using (var clientManager = new System.Net.Http.HttpClient())
                {
                    var contents = new StringContent(JsonConvert.SerializeObject(loginInfo), Encoding.UTF8, "application/json");
                    contents.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    var result = await clientManager.PostAsync(baseUrl, contents);

                    if (result.IsSuccessStatusCode)
                    {
                        string json = await result.Content.ReadAsStringAsync();
                        LoginResult loginResult = JsonConvert.DeserializeObject<LoginResult>(json);
                        if (loginResult.succeed)
                        {
                            token = loginResult.data.token;

                            // Drops the first seven characters. For example, "Bearer abc" becomes
                            // "abc", and AddBillSyrianTaxSys adds the Bearer scheme back. A value
                            // shorter than seven characters throws, and the catch returns "".
                            token = token.Substring(7);
                        }
                        else
                        {
                            _logger.LogError("LoginOnSyrianTaxSys " + loginResult.message);
                        }
                    }
                    else
                    {
                        _logger.LogError("LoginOnSyrianTaxSys " + result.ReasonPhrase);
                    }
                }
                return token;
            }
            catch (Exception ex)
            {
                _logger.LogError("LoginOnSyrianTaxSys " + ex.Message);
                // An empty token makes SendAllBillNotSync stop before any bill is sent.
                return "";
            }
        }
    }
}
