// Stand-in for the platform client (the EGI platform server can't be had here): it hands
// out a FilePlatformService over the folder that EGI_PLATFORM_FOLDER names.
using System;
using System.IO;
using Jalnovik.EGI.PlatformService.Contract;

namespace Velririx.EDS.Services.PlatformClient
{
    /// <summary>
    /// The client through which the add-in reaches the platform service.
    /// </summary>
    public class DBServiceClient
    {
        public static DBServiceClient Instance { get; } = new DBServiceClient();

        /// <summary>
        /// A service over the folder named by the environment variable EGI_PLATFORM_FOLDER, by
        /// default PlatformData under the current directory.
        /// </summary>
        public IPlatformService EGIPlatformService
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("EGI_PLATFORM_FOLDER");
                return new FilePlatformService(string.IsNullOrEmpty(folder) ? Path.Combine(Environment.CurrentDirectory, "PlatformData") : folder);
            }
        }
    }
}
