using System;
using System.Data;
using AppHelper;
using Xunit;

namespace Tests
{
    public class AppHelperTests
    {
        [Serializable]
        class Settings
        {
            public string Name;
            public int[] Values;
        }

        [Fact]
        public void SettingsFileRoundTripsThroughObjHelper()
        {
            byte[] bytes = ObjHelper.SerializeObject(new Settings { Name = "Out1", Values = new[] { 3, -7 } });
            Settings back = ObjHelper.DeserializeObject(bytes) as Settings;
            Assert.Equal("Out1", back.Name);
            Assert.Equal(new[] { 3, -7 }, back.Values);
        }

        [Fact]
        public void XmlExportReadsBackAsTheSameTable()
        {
            DataTable dt = new DataTable("Param");
            dt.Columns.Add("ParamId", typeof(string));
            dt.Columns.Add("Value", typeof(int));
            dt.Rows.Add("Out0", 12);
            string xml = DataFormat.GetXmlData(dt);
            DataTable back = DataFormat.GetDataTableFromXml(xml);
            Assert.Equal("Param", back.TableName);
            Assert.Equal("Out0", back.Rows[0]["ParamId"].ToString());
            Assert.Equal("12", back.Rows[0]["Value"].ToString());
        }
    }
}
