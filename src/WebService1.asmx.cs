/*
 * Two web methods run the same Employee query against the "Connection" connection string; getEmp
 * returns the DataSet itself, while getEmployee returns it as an indented JSON string.
 */
using System.Web;
using System.Web.Services;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Json;

namespace WebAppService2
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WebService1 : System.Web.Services.WebService
    {
        [WebMethod]
        public DataSet getEmp()
        {
            string selQ = "SELECT [EmpId],[EmpFirstName],[EmpLastName],[DeptId] FROM Employee";
            // If the config has no "Connection" entry, the lookup yields null and ToString throws
            // a NullReferenceException.
            SqlDataAdapter sda = new SqlDataAdapter(selQ, ConfigurationManager.ConnectionStrings["Connection"].ToString());
            DataSet DS = new DataSet();

            // Fill opens and closes the connection itself and stores the rows in a table named
            // "Table".
            sda.Fill(DS);
            return DS;
        }
        [WebMethod]
        public string getEmployee()
        {
           
            string selQ = "SELECT [EmpId],[EmpFirstName],[EmpLastName],[DeptId] FROM Employee";
            SqlDataAdapter sda = new SqlDataAdapter(selQ, ConfigurationManager.ConnectionStrings["Connection"].ToString());
            DataSet DS = new DataSet();
            
            sda.Fill(DS);
            // Json.NET writes the DataSet as an object keyed by table name, for example
            // {"Table":[{"EmpId":...}]}.
            return JsonConvert.SerializeObject(DS, Formatting.Indented);
        }
    }
}
