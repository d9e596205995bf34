// Stands in for Raven.Imports.Newtonsoft.Json, the copy of Json.NET bundled with the RavenDB client:
// hands on to the Newtonsoft.Json package.
namespace Raven.Imports.Newtonsoft.Json
{
    public static class JsonConvert
    {
        public static T DeserializeObject<T>(string value)
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value);
        }
    }
}
