using System.Collections.Generic;
using System.Linq;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Checks the entities read for a command: those that carry a message stop it.
    /// </summary>
    public abstract class CollectRefInfo
    {
        protected CollectRefInfo()
        {
        }

        protected CollectRefInfo(EditorInterface container)
        {
            Container = container;
        }

        public EditorInterface Container { get; set; }

        protected abstract List<EntityBase> CollectAllEntitys(ref string TitleMessage);

        /// <summary>
        /// The messages of the entities in the order they are collected, the title's first.
        /// </summary>
        public List<string> GetMessages()
        {
            string titleMessage = null;
            return CollectAllEntitys(ref titleMessage).Where(e => e.Message != null).Select(e => e.Message.DisplayMessage).ToList();
        }
    }
}
