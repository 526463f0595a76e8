// Stand-in for Nancy.Json (not served here): hands on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace Nancy.Json
{
    public class JavaScriptSerializer
    {
        public string Serialize(object obj) => JsonConvert.SerializeObject(obj);
    }
}
