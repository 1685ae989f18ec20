// Stand-in for JALLENIX.DATAENTITIES.ParametrosConfig, the maker's data layer, which cannot be had here.
// It reads the parameter rows (parametroKey, parametroValue) from ParametrosConfig.xml in the program's base directory.
using System;
using System.Data;
using System.IO;

namespace JALLENIX.DATAENTITIES
{
    public class ParametrosConfig
    {
        public string parametroKey { get; set; }

        public DataTable ListarFiltro()
        {
            DataSet dataSet = new DataSet();
            dataSet.ReadXml(Path.Combine(AppContext.BaseDirectory, "ParametrosConfig.xml"));
            DataTable dataTable = dataSet.Tables[0].Clone();
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                if (row["parametroKey"].ToString() == parametroKey)
                    dataTable.ImportRow(row);
            }
            return dataTable;
        }
    }
}
