namespace Jalnovik.EDS.ExcelAddIn.Core.Const
{
    /// <summary>
    /// The kinds of workbook the add-in reads; the merge-cell design layout is the main EBOM.
    /// </summary>
    public enum FileTypeFlag
    {
        TopEbom,
        SubTopEbom,
        JueTopEbom,
        ExpressEbom,
        PartEbom,
        EBom_Design,
        EBom_DesignMergeCell,
        MainEBom = EBom_DesignMergeCell,
        EBom_Design_Band,
        EBOM_QC,
        EBOM_BOpt,
        EBom_Doc,
        EBOM_ExtraBTOP,
        XDIO_SBWI,
        XDIO_SEBOM
    }
}
