using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// An entity that carries input and internal parameters for the compiler.
    /// </summary>
    public interface ICADEntity
    {
        List<InputParameterEntity> InputParameters { get; }

        List<InternalParameterEntity> InternalParameters { get; }
    }
}
