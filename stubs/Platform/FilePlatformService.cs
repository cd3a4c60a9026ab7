// Stand-in for the EGI platform server (it can't be had here): a small working replacement
// that keeps its data as JSON files in one folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalnovik.EGI.PlatformService.Contract;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Newtonsoft.Json;

namespace Velririx.EDS.Services.PlatformClient
{
    /// <summary>
    /// Imported structures go to BomStructures.json, one after another; standard parts are
    /// looked up in StandardParts.json.
    /// </summary>
    public class FilePlatformService : IPlatformService
    {
        public FilePlatformService(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; private set; }

        public string StructuresFile
        {
            get { return Path.Combine(Folder, "BomStructures.json"); }
        }

        public BomStructure ImportBomStructure(BomStructure structure)
        {
            var stored = ReadList<BomStructure>(StructuresFile);
            stored.Add(structure);
            Directory.CreateDirectory(Folder);
            File.WriteAllText(StructuresFile, JsonConvert.SerializeObject(stored, Formatting.Indented));
            return JsonConvert.DeserializeObject<BomStructure>(JsonConvert.SerializeObject(structure));
        }

        public StandardPartDto GetStandardPart(string partNumber)
        {
            return ReadList<StandardPartDto>(Path.Combine(Folder, "StandardParts.json")).FirstOrDefault(p => p.PartNumber == partNumber);
        }

        private static List<T> ReadList<T>(string file)
        {
            return File.Exists(file) ? JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(file)) : new List<T>();
        }
    }
}
