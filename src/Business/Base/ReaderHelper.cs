using System.IO;
using Newtonsoft.Json;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Writes objects to and reads them from JSON files, keeping the concrete type of entities
    /// held in lists of a base type.
    /// </summary>
    public static class ReaderHelper
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented
        };

        public static void Serialize(string file, object obj)
        {
            File.WriteAllText(file, JsonConvert.SerializeObject(obj, Settings));
        }

        public static T Deserialize<T>(string file)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(file), Settings);
        }
    }
}
