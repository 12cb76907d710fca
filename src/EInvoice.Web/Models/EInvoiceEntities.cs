using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Reflection;

namespace EInvoice.Models
{
    /// <summary>
    /// Data context of the admin application: each method calls the stored procedure of its name in MariaDB.
    /// The ObjectParameter outputs get their values once the rows have been read.
    /// </summary>
    public class EInvoiceEntities : IDisposable
    {
        private readonly MySqlConnection connection;

        public EInvoiceEntities()
        {
            connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["EInvoiceEntities"].ConnectionString);
            connection.Open();
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        private MySqlCommand Procedure(string name, object inputs, ObjectParameter[] outputs)
        {
            var command = new MySqlCommand(name, connection) { CommandType = CommandType.StoredProcedure };
            foreach (PropertyInfo input in inputs.GetType().GetProperties())
            {
                command.Parameters.AddWithValue(input.Name, input.GetValue(inputs) ?? DBNull.Value);
            }
            foreach (ObjectParameter output in outputs)
            {
                command.Parameters.Add(new MySqlParameter(output.Name, MySqlDbType.Int32) { Direction = ParameterDirection.Output });
            }
            return command;
        }

        /// <summary>Reads the rows into T by column name, then fills the outputs.</summary>
        private List<T> Query<T>(string name, object inputs, params ObjectParameter[] outputs) where T : new()
        {
            var rows = new List<T>();
            using (MySqlCommand command = Procedure(name, inputs, outputs))
            {
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new T();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            PropertyInfo property = typeof(T).GetProperty(reader.GetName(i));
                            if (property != null && !reader.IsDBNull(i))
                            {
                                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                                property.SetValue(row, Convert.ChangeType(reader.GetValue(i), type));
                            }
                        }
                        rows.Add(row);
                    }
                }
                foreach (ObjectParameter output in outputs)
                {
                    output.Value = command.Parameters[output.Name].Value;
                }
            }
            return rows;
        }

        /// <summary>Runs the procedure; returns the rows it affected.</summary>
        private int Execute(string name, object inputs)
        {
            using (MySqlCommand command = Procedure(name, inputs, new ObjectParameter[0]))
            {
                return command.ExecuteNonQuery();
            }
        }

        public List<CompanyMasterGet_Result> CompanyMasterGet(int? company, string searchText, string orderBy, string orderDirection, int? pageNumber, int? pageSize, ObjectParameter totalPageCount, ObjectParameter totalRecord, bool? isPagingRequired)
        {
            return Query<CompanyMasterGet_Result>("CompanyMasterGet", new { Company = company, SearchText = searchText, OrderBy = orderBy, OrderDirection = orderDirection, PageNumber = pageNumber, PageSize = pageSize, IsPagingRequired = isPagingRequired }, totalPageCount, totalRecord);
        }

        public int CompanyMasterAdd(int? company, string description, DateTime? createdDate)
        {
            return Execute("CompanyMasterAdd", new { Company = company, Description = description, CreatedDate = createdDate });
        }

        public int CompanyMasterUpdate(int? company, string description, DateTime? modifiedDate)
        {
            return Execute("CompanyMasterUpdate", new { Company = company, Description = description, ModifiedDate = modifiedDate });
        }

        public int CompanyMasterDelete(int? company)
        {
            return Execute("CompanyMasterDelete", new { Company = company });
        }

        public List<ParameterConfigGet_Result> ParameterConfigGet(int? srid, string searchText, string orderBy, string orderDirection, int? pageNumber, int? pageSize, ObjectParameter totalPageCount, ObjectParameter totalRecord, bool? isPagingRequired)
        {
            return Query<ParameterConfigGet_Result>("ParameterConfigGet", new { SRID = srid, SearchText = searchText, OrderBy = orderBy, OrderDirection = orderDirection, PageNumber = pageNumber, PageSize = pageSize, IsPagingRequired = isPagingRequired }, totalPageCount, totalRecord);
        }

        public int ParameterConfigAdd(string parameterName, string parameterValue, string tableName, string parameterID, string detailNotes, DateTime? createdDate)
        {
            return Execute("ParameterConfigAdd", new { ParameterName = parameterName, ParameterValue = parameterValue, TableName = tableName, ParameterID = parameterID, DetailNotes = detailNotes, CreatedDate = createdDate });
        }

        public int ParameterConfigUpdate(int? srid, string parameterName, string parameterValue, string tableName, string parameterID, string detailNotes)
        {
            return Execute("ParameterConfigUpdate", new { SRID = srid, ParameterName = parameterName, ParameterValue = parameterValue, TableName = tableName, ParameterID = parameterID, DetailNotes = detailNotes });
        }

        public int ParameterConfigDelete(int? srid)
        {
            return Execute("ParameterConfigDelete", new { SRID = srid });
        }

        public List<UserGet_Result> UserGet(int? userId, int? userRoleId, string searchText, string orderBy, string orderDirection, int? pageNumber, int? pageSize, ObjectParameter totalPageCount, ObjectParameter totalRecord, bool? isPagingRequired)
        {
            return Query<UserGet_Result>("UserGet", new { UserId = userId, UserRoleId = userRoleId, SearchText = searchText, OrderBy = orderBy, OrderDirection = orderDirection, PageNumber = pageNumber, PageSize = pageSize, IsPagingRequired = isPagingRequired }, totalPageCount, totalRecord);
        }

        public int UserCompanyDelete(int? userId)
        {
            return Execute("UserCompanyDelete", new { UserId = userId });
        }

        public int UserCompanyAdd(int? userId, int? company)
        {
            return Execute("UserCompanyAdd", new { UserId = userId, Company = company });
        }

        public int UserUpdate(int? userId, string email, string firstName, string lastName, string gender, string location, int? lastModifiedBy, DateTime? lastModifiedDate)
        {
            return Execute("UserUpdate", new { UserId = userId, Email = email, FirstName = firstName, LastName = lastName, Gender = gender, Location = location, LastModifiedBy = lastModifiedBy, LastModifiedDate = lastModifiedDate });
        }

        public int UserDelete(int? userId)
        {
            return Execute("UserDelete", new { UserId = userId });
        }

        public int UserActiveDeactive(int? userId, bool? isActive)
        {
            return Execute("UserActiveDeactive", new { UserId = userId, IsActive = isActive });
        }

        public int UserCheckUserCodeExist(string userCode, int? userId)
        {
            return Query<Count_Result>("UserCheckUserCodeExist", new { UserCode = userCode, UserId = userId }).Select(x => (int)x.Total).Single();
        }

        public int UserCheckEmailExist(string email, int? userId)
        {
            return Query<Count_Result>("UserCheckEmailExist", new { Email = email, UserId = userId }).Select(x => (int)x.Total).Single();
        }

        public int UserUpdatePassword(int? userId, string password)
        {
            return Execute("UserUpdatePassword", new { UserId = userId, Password = password });
        }

        public string UserGetPassword(string userCode)
        {
            return Query<UserGetPassword_Result>("UserGetPassword", new { UserCode = userCode }).Select(x => x.Password).FirstOrDefault();
        }
    }

    public class CompanyMasterGet_Result
    {
        public int? Company { get; set; }
        public string Description { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }

    public class ParameterConfigGet_Result
    {
        public int? SRID { get; set; }
        public string ParameterName { get; set; }
        public string ParameterValue { get; set; }
        public string TableName { get; set; }
        public string ParameterID { get; set; }
        public string DetailNotes { get; set; }
        public DateTime? CreatedDate { get; set; }
    }

    public class UserGet_Result
    {
        public int? UserId { get; set; }
        public string UserCode { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        public string Location { get; set; }
        public bool? IsActive { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        /// <summary>The user's companies, comma separated.</summary>
        public string CompanyIds { get; set; }
    }

    public class UserGetPassword_Result
    {
        public string Password { get; set; }
    }

    public class Count_Result
    {
        public long Total { get; set; }
    }
}
