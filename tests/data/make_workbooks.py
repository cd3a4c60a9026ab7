#!/usr/bin/python3
"""Writes example/EBom.xlsx, the sample EBOM workbook, and beside it in tests/data the copies
that the tests change by hand. Needs Debian's python3-openpyxl; run from the repository root."""
from openpyxl import Workbook

def sample(changes=None):
    wb = Workbook()
    ebom = wb.active
    ebom.title = "EBOM"
    rows = {1: ["DocumentNo", "DrawingNo", "Revision", "Expand"], 2: ["D-100", "DR-100", "A", "Y"],
            4: ["Name", "Value"], 5: ["Length", 1200], 6: ["Width", 300],
            8: ["Name", "Value"], 9: ["Area", 0], 10: ["Count", 2],
            12: ["PropertyName", "FormulaDetailLinkupValue"], 13: ["Area", "Length * Width"], 14: ["Count", "Length / 600"],
            16: ["PropId", "PropInternalPara"], 17: [7, "Area"],
            19: ["DocumentNo", "Revision"], 20: ["D-100", "A"], 22: ["PartNumberType"], 23: ["STD"]}
    for r, values in rows.items():
        for c, v in enumerate(values, 1):
            ebom.cell(r, c, v)
    bom = wb.create_sheet("BOM")
    bom.append(["ComponentNo", "MatSuffix", "ID", "PartNumber", "Qty", "Remark", "MatSuffix", "ParaTo",
                "ParentMatSuffix", "ChildMatSuffix", "ComponentClass", "Size", "Weight", "Material", "Condition"])
    bom.append(["C-100", "A,B", 1, "P-101", 2, "Bolt", None, "L>V:Length", None, None, "STD", "V:Length", 0.5, "Steel"])
    bom.append([None, None, 2, "P-102", 1, "Plate", "A", None, "A,B", "X,Y", "STD", None, 3.2, "Steel"])
    bom.append([None, None, 2, "P-103", 1, "Plate B", "B", None, None, None, "STD"])
    bom.append(["C-200", None, 1, "P-201", 4, "Nut", None, None, None, None, "NS", None, 0.1, "Brass"])
    bom.append([None, None, 2, "P-202", 1, "Washer", None, "W>10", None, None, "STD"])
    bom.append(["C-300", None, 1, "P-301", 3, "Pin", None, None, None, None, "STD", "20"])
    for rg in ("A2:A4", "B2:B4", "A5:A6", "B5:B6"):
        bom.merge_cells(rg)
    cad = wb.create_sheet("CAD")
    rows = {1: ["CadType", "Template"], 2: ["SW", "Part.prt"]}
    for r, kind in ((4, "Material"), (7, "D1"), (10, "Hole"), (13, "Fillet")):
        rows[r] = ["CadType", "Name", "Value"]
        rows[r + 1] = ["SW", kind, "Length" if kind == "D1" else "1"]
    rows.update({16: ["Name", "X", "Y"], 17: ["Curve", 0, 10], 18: ["Curve", 100, 20]})
    for r, values in rows.items():
        for c, v in enumerate(values, 1):
            cad.cell(r, c, v)
    for (sheet, cell), value in (changes or {}).items():
        wb[sheet][cell] = value
    return wb

sample().save("example/EBom.xlsx")
variants = {
    "no-title-number": {("EBOM", "A2"): None, ("EBOM", "B2"): None},
    "bad-qty": {("BOM", "E5"): "two"},
    "unknown-variable": {("BOM", "L7"): "V:Nope"},
    "non-part-number": {("EBOM", "A23"): "non", ("EBOM", "D2"): "N"},
    "unknown-part-number-type": {("EBOM", "A23"): "XYZ"},
    "condition": {("BOM", "C4"): None, ("BOM", "O4"): "Length > 1000"},
}
for name, changes in variants.items():
    sample(changes).save(f"tests/data/{name}.xlsx")
