/*
 * Writes the contents of a DataGridView to a plain text file, to an Excel workbook through EPPlus,
 * or to a PDF through iTextSharp, with a list of key/value header pairs written before the grid.
 * Each static method works on its own: it writes the header pairs, then the titles of the visible
 * columns, then the visible cells of every row, converting each value with Convert.ToString.
 * Hidden columns and cells are skipped in all three formats. No exception leaves these methods;
 * each returns one of two fixed status strings, one for success and one for failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;
using OfficeOpenXml;

namespace MultiGas
{
    public class Export
    {

        #region Methods (3) 

        // Public Methods (3) 

        /// <summary>
        /// 导出txt
        /// </summary>
        /// <param name="dgv">DataGridView控件本身</param>
        /// <param name="destFileName">要输出为的文件名</param>
        /// <returns></returns>
        public static string ExportTXT(System.Windows.Forms.DataGridView dgv, List<KeyValuePair<string, string>> headers,string destFileName)
        {
            try
            {
                // Any existing file is removed first, so the output never holds leftover content
                // from an earlier export.
                if (File.Exists(destFileName))
                {
                    File.Delete(destFileName);
                }
                StreamWriter sw = File.CreateText(destFileName);
                // Header pairs are written two per line, joined by a tab. With three pairs the
                // output is "a:1\tb:2\r\nc:3\t" before the blank lines below.
                int pairsInLine = 0;
                foreach (KeyValuePair<string, string> kv in headers)
                {
                    sw.Write(kv.Key + ":" + kv.Value);
                    pairsInLine++;
                    if (pairsInLine >= 2)
                    {
                        sw.Write("\r\n");
                        pairsInLine = 0;
                    }
                    else
                    {
                        sw.Write("\t");
                    }
                }
                // When the pair count is odd, this first line break ends the unfinished pair line.
                // The second line break then leaves a blank line before the column titles.
                sw.Write("\r\n");
                sw.Write("\r\n");

                foreach (System.Windows.Forms.DataGridViewColumn dc in dgv.Columns)
                {
                    if (dc.Visible)
                    {
                        // Each title and each cell value is followed by two tabs, so every line
                        // ends with trailing tabs.
                        sw.Write(dc.HeaderText + "\t\t");
                    }
                }
                sw.Write("\r\n");
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    foreach (System.Windows.Forms.DataGridViewCell dc in dgv.Rows[i].Cells)
                    {
                        if (dc.Visible)
                        {
                            sw.Write(Convert.ToString(dc.Value) + "\t\t");
                        }
                    }
                    sw.Write("\r\n");
                }
                sw.Close();
                return "导出成功";
            }
            catch
            {
                // Any exception lands here and only the failure string is returned, so a partly
                // written file can remain on disk.
                return "导出失败";
            }
        }
        public static string ExportExcel(System.Windows.Forms.DataGridView dgv, List<KeyValuePair<string, string>> headers, string destFileName)
        {
            try
            {
                FileInfo newFile = new FileInfo(destFileName);
                if (newFile.Exists)
                {
                    newFile.Delete();  // ensures we create a new workbook
                    newFile = new FileInfo(destFileName);
                }
                using (ExcelPackage package = new ExcelPackage(newFile))
                {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets.Add("数据");
                    // Header pairs start at row 2, column 2, and each pair takes two adjacent
                    // cells. After the fourth pair nCol reaches 10 and wraps to the next row. Five
                    // pairs therefore fill columns 2 to 9 of row 2 and columns 2 and 3 of row 3,
                    // ending with nCol = 4 and nIndex = 3.
                    int nIndex = 2;
                    int nCol = 2;
                    foreach (KeyValuePair<string, string> kv in headers)
                    {
                        worksheet.Cells[nIndex, nCol].Value = kv.Key;
                        worksheet.Cells[nIndex, nCol + 1].Value = kv.Value;
                        nCol += 2;
                        if (nCol > 9)
                        {
                            nCol = 2;
                            nIndex++;
                        }
                    }

                    // The border range uses the nIndex and nCol values left by the header loop:
                    // rows 2 through nIndex, and columns 2 through nCol + 1.
                    for (int i = 2; i <= nIndex; i++)
                    {
                        for (int j = 2; j < nCol + 2; j++)
                        {
                            worksheet.Cells[i, j].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        }
                    }

                    // This leaves one empty row between the header block and the column titles.
                    nIndex += 2;
                    //写标题
                    int nCol1 = 2;
                    // min records the column-title row, where the border pass over the grid table
                    // begins.
                    int min = nIndex;
                    foreach (System.Windows.Forms.DataGridViewColumn dc in dgv.Columns)
                    {
                        if (dc.Visible)
                        {
                            worksheet.Cells[nIndex, nCol1].Value = dc.HeaderText;
                            nCol1++;
                        }
                    }
                    nIndex++;
                    //写内容
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        int nCol2 = 2;
                        foreach (System.Windows.Forms.DataGridViewCell dc in dgv.Rows[i].Cells)
                        {
                            if (dc.Visible)
                            {
                                // Every value is stored as text. A null value becomes an empty
                                // string, so numeric columns are not stored as numbers.
                                worksheet.Cells[nIndex, nCol2].Value = Convert.ToString(dc.Value);
                                nCol2++;
                            }
                        }
                        nIndex++;
                    }
                    // nIndex points one past the last data row, so max is the last row that was
                    // written. With no grid rows, max equals min and only the title row gets
                    // borders.
                    int max = nIndex - 1;
                    for (int i = min; i <= max; i++)
                    {
                        for (int j = 2; j < nCol1; j++)
                        {
                            worksheet.Cells[i, j].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        }
                    }

                    package.Save();
                    return "导出成功";
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a file that is locked or cannot be deleted, returns only
                // the failure string.
                return "导出失败";
            }
        }
        /// <summary>
        /// 导出PDF
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="destFileName"></param>
        /// <returns></returns>
        public static string ExportPDF(System.Windows.Forms.DataGridView dgv, List<KeyValuePair<string, string>> headers, string destFileName)
        {
            try
            {

                
                BaseFont bf;
                try
                {
                    // SimHei is tried beside the executable first, then in the system Fonts
                    // folder. IDENTITY_H allows Chinese text. If both fail, the outer catch
                    // returns failure.
                    bf = BaseFont.CreateFont(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,  "simhei.ttf"), BaseFont.IDENTITY_H, false);
                }
                catch
                {
                    bf = BaseFont.CreateFont(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                }
                // Every piece of text in the PDF uses this one 6-point font.
                Font f = new Font(bf);
                f.Size = 6;
                using (FileStream fs = new FileStream(destFileName, FileMode.Create, FileAccess.Write))
                {
                    Document doc = new Document();
                    PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                    doc.Open();
                    PdfContentByte cb = writer.DirectContent;
                    // The title is drawn directly on the page at fixed coordinates (x 300, y 820),
                    // outside the normal flow of document elements.
                    ColumnText.ShowTextAligned(cb, Element.ALIGN_CENTER, new Phrase("数据记录", f), 300, 820, 0);

                    doc.Add(new Paragraph("\r\n"));
                    // Six equal-width columns hold three key/value pairs per row.
                    // HorizontalAlignment 1 centres the table on the page.
                    PdfPTable tHeader = new PdfPTable(6);
                    tHeader.HorizontalAlignment = 1;
                    tHeader.SetWidths(new float[] { 40, 40, 40, 40, 40, 40 });
                    foreach (KeyValuePair<string, string> kv in headers)
                    {
                        tHeader.AddCell(new PdfPCell(new Phrase( kv.Key, f)));
                        tHeader.AddCell(new PdfPCell(new Phrase(kv.Value, f)));
                    }
                    // Fills a last row of fewer than three pairs, which would otherwise be left out.
                    tHeader.CompleteRow();
                    doc.Add(tHeader);
                    doc.Add(new Paragraph("\r\n"));

                    #region None-Header Row 不重复头部
                    // Only visible columns are counted, so the table width matches the cells added
                    // below.
                    int nCol = 0;
                    foreach (System.Windows.Forms.DataGridViewColumn dc in dgv.Columns)
                    {
                        if (dc.Visible)
                        {
                            nCol++;
                        }
                    }
                    PdfPTable table = new PdfPTable(nCol);
                    table.HorizontalAlignment = 1;
                    foreach (System.Windows.Forms.DataGridViewColumn dc in dgv.Columns)
                    {
                        if (dc.Visible)
                        {
                            // The column titles go in as ordinary cells forming the first row,
                            // because the table declares no header rows.
                            table.AddCell(new PdfPCell(new Phrase(dc.HeaderText, f)));
                        }
                    }
                    int rowsInTable = 0;
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        foreach (System.Windows.Forms.DataGridViewCell dc in dgv.Rows[i].Cells)
                        {
                            if (dc.Visible)
                            {
                                table.AddCell(new PdfPCell(new Phrase(Convert.ToString(dc.Value), f)));
                            }
                        }
                        rowsInTable++;
                        // Every 10000 grid rows, the table built so far is added to the document
                        // and its rows are cleared. Because no header rows are declared,
                        // DeleteBodyRows also removes the title row, so later chunks are written
                        // without titles.
                        if (rowsInTable >= 10000)
                        {
                            doc.Add(table);
                            table.DeleteBodyRows();
                            table.SkipFirstHeader = true;
                            rowsInTable = 0;
                        }
                    }
                    // This adds the remaining rows. When the row count is an exact multiple of
                    // 10000, it adds an empty table.
                    doc.Add(table);
                    // Closing the document flushes the PDF into the stream before the using block
                    // disposes the stream.
                    doc.Close();
                    #endregion
                }
                return "导出成功";
            }
            catch (Exception ex)
            {
                // This also catches the case where simhei.ttf cannot be loaded from either
                // location. A file that is created before a later error is left in place.
                return "导出失败";
            }
        }
        #endregion Methods 
    }
}
