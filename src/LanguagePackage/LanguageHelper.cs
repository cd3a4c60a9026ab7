using System.Resources;

namespace Velririx.EDS.ExcelAddIn.LanguagePackage
{
    /// <summary>
    /// The add-in's message texts, from its Strings resource.
    /// </summary>
    public static class LanguageHelper
    {
        private static readonly ResourceManager Resources = new ResourceManager("Velririx.EDS.ExcelAddIn.LanguagePackage.Strings", typeof(LanguageHelper).Assembly);

        public static string GetString(string key)
        {
            return Resources.GetString(key);
        }
    }
}
