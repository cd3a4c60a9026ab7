using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Jalnovik.EDS.ExcelAddIn.Business.Base.CompileBase;
using Jalnovik.EDS.ExcelAddIn.Core;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Microsoft.Office.Interop.Excel;
using Velririx.EDS.EPD.File.Data;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Runs a command on a workbook: reads it, checks it, compiles it, saves the files and uploads
    /// the BOM.
    /// </summary>
    public abstract class CompilerMangaerBase
    {
        protected CompilerMangaerBase(EditorInterface editorInterface)
        {
            EditorInterface = editorInterface;
        }

        public EditorInterface EditorInterface { get; private set; }

        public EditorInterface CompileData
        {
            get { return EditorInterface; }
        }

        public FileTypeFlag CurrentFileType
        {
            get { return EditorInterface.FileType; }
        }

        public bool IsBlock
        {
            get { return FileData.Instance.IsBlock; }
        }

        public int Expand { get; protected set; }

        /// <summary>
        /// The generated code of the last save.
        /// </summary>
        public string Code { get; private set; }

        public CallResult CallResult { get; protected set; }

        /// <summary>
        /// The save command; an entity that carries a message stops it before anything is written.
        /// </summary>
        public void Save()
        {
            ReadData();
            var messages = EditorInterface.CollectRefInfo.GetMessages();
            if (messages.Count > 0) throw new Exception(string.Join(Environment.NewLine, messages));
            GetExpand();
            Code = CompileCode();
            SaveEntToFile(EditorInterface.EntGenerator);
            UploadEntToServer(EditorInterface.EntGenerator, EditorInterface.Info, AddinModule.CurrentInstance.Addin);
        }

        /// <summary>
        /// The part database update command.
        /// </summary>
        public void UpdatePartDb()
        {
            ReadData();
            UpdatePartDbNewWay(EditorInterface.EntGenerator, EditorInterface.Info, AddinModule.CurrentInstance.Addin);
        }

        protected abstract void ReadData();
        protected abstract void GetExpand();
        protected abstract string CompileCode();
        protected abstract void SaveEntToFile(object excelData);
        protected abstract void UploadEntToServer(object excelData, IAddInInfo info, IAddIn addin);
        protected abstract void UpdatePartDbNewWay(object excelData, IAddInInfo info, IAddIn addin);

        /// <summary>
        /// The filter DLL text to write beside the class, or null.
        /// </summary>
        public virtual string GetFilterDllContext()
        {
            return null;
        }

        /// <summary>
        /// Writes the generated class, and the filter DLL text when there is one, into saveDir;
        /// packing them is left to whoever reads the files' list.
        /// </summary>
        protected CallResult CompileClassToFile(IAddInInfo info, Workbook document, string saveDir, bool compress)
        {
            var result = new CallResult();
            Directory.CreateDirectory(saveDir);
            var files = new Dictionary<string, string> { { CompileData.PCNo + ".vb", Code }, { CompileData.PCNo + ".Filter.vb", GetFilterDllContext() } };
            foreach (var file in files.Where(f => f.Value != null))
            {
                var path = Path.Combine(saveDir, file.Key);
                File.WriteAllText(path, file.Value);
                result.CriticalFiles.Add(new FileInfo(path));
            }
            return result;
        }

        /// <summary>
        /// Writes the entities read of recordType, through the map of their columns, as the named
        /// section of the raw data file, in place of an older section of that name; returns it.
        /// </summary>
        protected string SaveEntToFile(object excelData, string structName, string fileFullPath, IAddInInfo info, Workbook document,
            string partNumber, string userName, string sectionName, Dictionary<string, string> saveMap, Type recordType, string statusMark)
        {
            var section = new StringBuilder();
            section.AppendLine("[" + sectionName + "]").AppendLine("StructName=" + structName).AppendLine("PartNumber=" + partNumber);
            section.AppendLine("UserName=" + userName).AppendLine("StatusMark=" + statusMark).AppendLine(string.Join("\t", saveMap.Values));
            var rows = EditorInterface.CacheReadedData.Values.Cast<IEnumerable>().SelectMany(l => l.OfType<EntityBase>()).Where(recordType.IsInstanceOfType);
            foreach (var row in rows)
            {
                section.AppendLine(string.Join("\t", saveMap.Keys.Select(k => row.Data.ContainsKey(k) ? row.Data[k] : "")));
            }
            var kept = new StringBuilder();
            var skip = false;
            foreach (var line in File.Exists(fileFullPath) ? File.ReadAllLines(fileFullPath) : new string[0])
            {
                if (line.StartsWith("[")) skip = line == "[" + sectionName + "]";
                if (!skip) kept.AppendLine(line);
            }
            File.WriteAllText(fileFullPath, kept.Append(section).ToString());
            return section.ToString();
        }

        /// <summary>
        /// The folder customSaveLoc/customSaveLocRG beside the workbook (an absolute path stands
        /// alone), created when missing.
        /// </summary>
        protected string GetSaveDir(string customSaveLoc, string customSaveLocRG, Workbook document)
        {
            var dir = Path.Combine(Path.GetDirectoryName(document.FullName), customSaveLoc ?? "", customSaveLocRG ?? "");
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Gives the stored structure's items the standard parts of the items sent.
        /// </summary>
        protected void UpdateStdPartThroughSession(BomStructure sent, BomStructure stored)
        {
            foreach (var item in stored.Items)
            {
                var from = sent.Items.FirstOrDefault(i => i.Number == item.Number && i.ParentNumber == item.ParentNumber);
                if (from != null) item.StandardPart = from.StandardPart;
            }
        }
    }
}
