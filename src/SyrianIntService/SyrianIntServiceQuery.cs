/*
 * Handles the database side of the bill sync through a static SqlConnection that the caller must
 * open and assign before any method runs. It reads pending bills through a stored procedure, and
 * reads company settings and login credentials from key/value rows. For each send attempt it
 * writes one integration row, first deleting any earlier SystemFlag 4 row for that bill. When a
 * bill is sent, it also stamps the bill with a verification string built from company settings and
 * the service response. GetCompanyInfo sets the static DateStartSync and GetAllBillNotSync reads
 * it, which is why GetAllBillNotSync reloads company info first.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using SyrianIntClassLibrary;
using ClassLibrary;
using System.Data.SqlClient;
using System.Data;

namespace SyrianIntService
{
    public class SyrianIntServiceQuery
    {
        /// <summary>
        /// Shared by every instance and set by SyrianIntServiceSync.CallPack. None of these methods
        /// opens or closes it.
        /// </summary>
        public static SqlConnection connection;
        public static string exProgram = "RalvaRex";
        /// <summary>
        /// Used when no EINVOICE_DATESTARTSYNC row exists. Because it is static, a value loaded by
        /// GetCompanyInfo stays for later runs in the same process.
        /// </summary>
        public static string DateStartSync = "1980-01-01";

        public List<BillWithDataRespons> GetAllBillNotSync(ILogger _logger, JsonSettingInfo JsonSettingInfo)
        {
            // The return value is discarded. The call only refreshes DateStartSync before the
            // stored procedure uses it.
            GetCompanyInfo(_logger, JsonSettingInfo);

            List<BillWithDataRespons> billList = new List<BillWithDataRespons>();
            // Serves only as the out target of Guid.TryParse below. Its value is never read.
            Guid QRCodeGuid = Guid.Empty;
           

            SqlCommand cm = new SqlCommand();
            cm.Connection = connection;
            cm.CommandType = CommandType.StoredProcedure;
            cm.CommandText = "daldatraPrcSyrianGetBills";
          
            // A string is bound to a DateTime parameter. A setting that can't be converted fails
            // when the command runs, and the catch below logs it and returns an empty list.
            cm.Parameters.Add("@DateStartSync", SqlDbType.DateTime).Value = DateStartSync;
            try
            {
                using (SqlDataReader reader = cm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        BillWithDataRespons bill = new BillWithDataRespons();

                      
                        // The direct cast needs a uniqueidentifier column. A null BillID throws,
                        // and the bills read so far are returned.
                        bill.Bill.ID = (Guid)reader["BillID"];
                        _logger.LogInformation("BillID " + bill.Bill.ID.ToString());
                        // The code starts as the text of BillID and is replaced by QrCode below
                        // only when QrCode parses as a GUID.
                        bill.Bill.Code = reader["BillID"].ToString();
                        
                        bill.Bill.QrCode = reader["QrCode"].ToString();
                        bill.Bill.BillNumber = reader["BillNumber"].ToString();
                        _logger.LogInformation("BillNumber " + bill.Bill.BillNumber);
                        // Needs a float column. The value is then rounded below.
                        bill.Bill.BillValue = (double)reader["TotalItem"];
                        bill.Bill.Date = (DateTime)reader["TimeIn"];
                        bill.Bill.Currency = reader["ISOCode"].ToString();
                        // Rounds to ten decimal places, with exact ties going away from zero. This
                        // value later appears in the verification string.
                        bill.Bill.BillValue = Math.Round(bill.Bill.BillValue, 10, MidpointRounding.AwayFromZero);

                        bill.Bill.ExProgram = exProgram;
                        // For example, a QrCode of "abc" stays unused and Code keeps the BillID
                        // text, while a GUID-shaped QrCode replaces it.
                        if (!string.IsNullOrEmpty(bill.Bill.QrCode)&& Guid.TryParse(bill.Bill.QrCode, out QRCodeGuid))
                        {
                            bill.Bill.Code = bill.Bill.QrCode;
                        }

                        billList.Add(bill);
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure part-way through reading still returns the bills read before it.
                _logger.LogError("daldatraPrcSyrianGetBills error " + ex.Message);
            }

            return billList;
        }

        /// <summary>
        /// Records a failed send: Status 0, the current time as the date, and the unsent status
        /// text. It returns false, after logging, when any step throws.
        /// </summary>
        public bool AddBillNotSync(ILogger _logger, BillWithDataRespons bill, JsonSettingInfo JsonSettingInfo)
        {
            int number = 0;
            try
            {
                number = ClassLibrary.Utility.GetNumber(_logger, "daldatraBillIntegration", connection);

                // Deleting first leaves at most one SystemFlag 4 row per bill from this method, so
                // a retried bill replaces its earlier record.
                string sqlStr1 = "DELETE FROM daldatraBillIntegration where billID = @BillID and SystemFlag = 4";
                using (SqlCommand cm = new SqlCommand(sqlStr1, connection))
                {
                    cm.Parameters.AddWithValue("@BillID", bill.Bill.ID);
                    cm.ExecuteNonQuery();
                    // Cleared so the same command can carry the insert's own parameter set.
                    // Without this, @BillID would be added twice.
                    cm.Parameters.Clear();

                    Guid Id = Guid.NewGuid();
                    cm.CommandText = "INSERT INTO daldatraBillIntegration(ID,Number,BillID,Date,Status,SystemFlag,BillApiResponse,StatusResponse) VALUES(@ID, @Number, @BillID, @Date,@Status,@SystemFlag , @BillApiResponse,@StatusResponse)";
                    cm.Parameters.AddWithValue("@ID", Id);
                    cm.Parameters.AddWithValue("@Number", number);
                    cm.Parameters.AddWithValue("@BillID", bill.Bill.ID);
                    cm.Parameters.AddWithValue("@Date", DateTime.Now);
                    cm.Parameters.AddWithValue("@SystemFlag", 4);
                    // Reads the response data attached by AddBillSyrianTaxSys. If that data is
                    // missing, the insert is skipped and false is returned.
                    cm.Parameters.AddWithValue("@BillApiResponse", bill.DataBill.data.randomNumber);
                    cm.Parameters.AddWithValue("@Status", 0);
                    cm.Parameters.AddWithValue("@StatusResponse", "غير مرسلة");
                    cm.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("AddBillNotSync error : billid" + bill.Bill.ID.ToString() + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Same delete-then-insert as AddBillNotSync, but the row's date is the bill date returned
        /// by the service. The status pair is chosen by DataBill.succeed. On the path from
        /// SyrianIntServiceApi it is called only after a successful response.
        /// </summary>
        public bool AddBillIntegration(ILogger _logger, BillWithDataRespons bill, JsonSettingInfo JsonSettingInfo,CompanyInformation companyInformation)
        {
            int number = 0;
            try
            {
                number = ClassLibrary.Utility.GetNumber(_logger, "daldatraBillIntegration", connection);

                string sqlStr1 = "DELETE FROM daldatraBillIntegration where billID = @BillID and SystemFlag = 4";
                using (SqlCommand cm = new SqlCommand(sqlStr1, connection))
                {
                    cm.Parameters.AddWithValue("@BillID", bill.Bill.ID);
                    cm.ExecuteNonQuery();
                    cm.Parameters.Clear();
                    Guid Id = Guid.NewGuid();
                    cm.CommandText = "INSERT INTO daldatraBillIntegration(ID,Number,BillID,Date,Status,SystemFlag,BillApiResponse,StatusResponse) VALUES(@ID, @Number, @BillID, @Date,@Status,@SystemFlag , @BillApiResponse,@StatusResponse)";

                    cm.Parameters.AddWithValue("@ID", Id);
                    cm.Parameters.AddWithValue("@Number", number);
                    cm.Parameters.AddWithValue("@BillID", bill.Bill.ID);
                    // Uses the service's billDate rather than DateTime.Now, unlike AddBillNotSync.
                    cm.Parameters.AddWithValue("@Date", bill.DataBill.data.billDate);
                    cm.Parameters.AddWithValue("@SystemFlag", 4);
                    cm.Parameters.AddWithValue("@BillApiResponse", bill.DataBill.data.randomNumber);
                    if (bill.DataBill.succeed)
                    {
                        cm.Parameters.AddWithValue("@Status", 1);
                        cm.Parameters.AddWithValue("@StatusResponse", "مرسلة");
                        // The bill's verification code is written before this row is inserted, so
                        // a failed insert can still leave the code set on daldatraBill.
                        UpdateEFaturaNumber(_logger, bill, JsonSettingInfo, companyInformation);
                    }
                    else
                    {
                        cm.Parameters.AddWithValue("@Status", 0);
                        cm.Parameters.AddWithValue("@StatusResponse", "غير مرسلة");

                    }

                    // Runs the insert with whichever status pair the branch above added.
                    cm.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("AddBillIntegration sql error bill " + bill.Bill.ID.ToString() + ex.Message);

                return false;
            }
        }
        /// <summary>
        /// Has no catch of its own, so an exception here goes to AddBillIntegration's catch, which
        /// skips the insert and returns false.
        /// </summary>
        public void UpdateEFaturaNumber(ILogger _logger, BillWithDataRespons bill, JsonSettingInfo JsonSettingInfo,CompanyInformation companyInformation)
        {
            using (SqlCommand cm = new SqlCommand("UPDATE daldatraBill SET EFaturaNumber = @EFaturaNumber where ID = @ID", connection))
            {
                cm.Parameters.AddWithValue("@EFaturaNumber", CreateTaxVerificationCode(bill, companyInformation));
                cm.Parameters.AddWithValue("@ID", bill.Bill.ID);
                cm.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Builds the string from fixed separators. For example, TaxNum "123", CompanyName "N",
        /// BillNumber "7", BillValue 150, Currency "USD" and code 987 give
        /// "#123_N_002#7_&lt;billDate text&gt;_150_USD_RalvaRex#987#". The date and value use the
        /// default ToString of the current culture.
        /// </summary>
        public string CreateTaxVerificationCode(BillWithDataRespons bill, CompanyInformation companyInformation)
        {
            return "#" + companyInformation.TaxNum
                + "_"+ companyInformation.CompanyName + "_002#"
                +bill.Bill.BillNumber
                + "_"+bill.DataBill.data.billDate.ToString()
                + "_" + bill.Bill.BillValue.ToString()
                + "_" + bill.Bill.Currency
                + "_" + exProgram
                 + "#"+ bill.DataBill.data.code+"#";
        }
        /// <summary>
        /// daldatraFileinfo holds key/value rows; unknown types are ignored, and if a type repeats,
        /// the last row wins.
        /// </summary>
        public CompanyInformation GetCompanyInfo(ILogger _logger, JsonSettingInfo JsonSettingInfo)
        {

            CompanyInformation CompanyInformation = new CompanyInformation();
            try
            {
                // Every row is read and then filtered by the Type switch.
                string sqlStr = "SELECT * FROM daldatraFileinfo ";
                using (SqlCommand cm = new SqlCommand(sqlStr, connection))
                {
                    using (SqlDataReader reader = cm.ExecuteReader())
                    {
                        string type = "", value = "";
                        while (reader.Read())
                        {
                            // A null column turns into an empty string through ToString, so a
                            // missing value clears the matching field.
                            type = reader["Type"].ToString();
                            value = reader["Value"].ToString();
                            switch (type)
                            {
                                case "COMPANY_CITY":
                                    CompanyInformation.City = value;
                                    break;
                                case "COMPANY_STREET":
                                    CompanyInformation.Street = value;
                                    break;
                                case "COMPANY_BUILDING":
                                    CompanyInformation.Building = value;
                                    break;
                                case "COMPANY_EMAILADDRESS":
                                    CompanyInformation.EmailAddress = value;
                                    break;
                                case "COMPANY_ACTIVITY":
                                    CompanyInformation.CompanyActivity = value;
                                    break;
                                case "COMPANY_TAXNUM":
                                    CompanyInformation.TaxNum = value;
                                    break;
                                case "COMPANY_NAME":
                                    CompanyInformation.CompanyName = value;
                                    break;
                                case "EINVOICE_ACCOUNT":
                                    CompanyInformation.Account = value;
                                    break;
                                case "EINVOICE_PASSWORD":
                                    CompanyInformation.Password = value;
                                    break;
                                case "EINVOICE_URL":
                                    CompanyInformation.Url = value;
                                    break;
                                case "EINVOICE_DATESTARTSYNC":
                                    // This is written to the static field, not to the returned
                                    // object, so it affects the next GetAllBillNotSync query.
                                    DateStartSync = value;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // On failure the partly filled object is still returned. An empty Url then
                // produces a login URL with no host, which fails during login and yields an empty
                // token.
                _logger.LogError("daldatraFileinfo error" + ex.Message);
            }
            return CompanyInformation;
        }
        /// <summary>
        /// Reads the same table as GetCompanyInfo but picks only three keys. The result is
        /// serialized as the login request body.
        /// </summary>
        public LoginInfo GetLogInfo(ILogger _logger, JsonSettingInfo JsonSettingInfo)
        {
            LoginInfo obj = new LoginInfo();
            try
            {
                string sqlStr = "SELECT * FROM daldatraFileinfo ";
                using (SqlCommand cm = new SqlCommand(sqlStr, connection))
                {
                    using (SqlDataReader reader = cm.ExecuteReader())
                    {
                        string type = "", value = "";

                        while (reader.Read())
                        {
                            type = reader["Type"].ToString();
                            value = reader["Value"].ToString();
                            switch (type)
                            {

                                case "COMPANY_TAXNUM":
                                    obj.taxNumber = value;
                                    break;
                                case "EINVOICE_ACCOUNT":
                                    obj.userName = value;
                                    break;
                                case "EINVOICE_PASSWORD":
                                    obj.passWord = value;
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                _logger.LogError("sql SELECT * FROM daldatraFileinfo error " + ex.Message);
            }
            return obj;
        }
    }
}
