// Stand-in for System.Net.Json (the old JSON library Hero.WWWTest uses): name/value pairs written as a JSON object.
using System.Collections.Generic;
using System.Text;

namespace System.Net.Json
{
    public class JsonStringValue
    {
        public string Name, Value;
        public JsonStringValue(string name, string value) { Name = name; Value = value; }
    }

    public class JsonObjectCollection : List<JsonStringValue>
    {
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("{");
            for (int i = 0; i < Count; i++)
                sb.Append(i > 0 ? "," : "").Append(Newtonsoft.Json.JsonConvert.ToString(this[i].Name)).Append(':').Append(Newtonsoft.Json.JsonConvert.ToString(this[i].Value));
            return sb.Append('}').ToString();
        }
    }
}
