/*
 * Turns an HTML template containing custom omnia: elements into plain HTML, filled with data from
 * the Values dictionary. Generate validates the paths, parses the template with HtmlAgilityPack
 * and records the highest node stream position. It then walks the tree depth first: omnia:text
 * becomes a span holding a formatted value, and omnia:image becomes an img whose src is rewritten
 * to a cid: reference and collected in ImagesToAttach. omnia:grid becomes a table built from a
 * DataTable. The result is left in OutputHtml and, when OutputFile is set, saved there; every
 * method that builds new nodes shares the maxIdElement counter.
 */
using System;
using System.Collections.Generic;
using Calrara.Server.Services;
using System.Data;
using System.IO;
using System.Net;
using System.Text;

namespace Calrara.Server.Util.MapProvider
{
    public class OmniaHtmlTemplate
    {
        /// <summary>
        /// Holds the values for text tags and the tables for grid data sources; keys are matched
        /// exactly against the tag and dataSource attribute values.
        /// </summary>
        public Dictionary<string, object> Values { get; set; } 
        string _imgPath = "";
        public string ImgPath 
        { 
            get
            {
                return _imgPath;
            }
            set
            {
                // Stores the path with a trailing separator so file names can be appended
                // directly: on Windows "img" becomes "img\" while "img\" is kept as is. A null
                // value throws here.
                _imgPath = value + (value.EndsWith(Path.DirectorySeparatorChar.ToString())?"":Path.DirectorySeparatorChar.ToString());
            }
        }
        public string TemplateFile { get; set; }
        public string OutputFile { get; set; }
        public string OutputHtml { get; set; }
        /// <summary>
        /// Image file names exactly as written in the src attributes, in document order, without
        /// ImgPath.
        /// </summary>
        public List<string> ImagesToAttach { get; set; }

        /// <summary>
        /// Sets empty paths and skips validation, so the properties must be set before Generate,
        /// which validates them itself.
        /// </summary>
        public OmniaHtmlTemplate()
        {
            InstanceMe(new Dictionary<string, object>(), "", "", "");
        }

        public OmniaHtmlTemplate(Dictionary<string,object> _values, string _imagePath, string _templateFile)
        {
            InstanceMe(_values, _imagePath, _templateFile, "");
            // The message holds one line for each failed check.
            string err = CheckPathAndFiles();
            if (err != "")
            {
                throw new Exception(err);
            }
        }

        public OmniaHtmlTemplate(Dictionary<string,object> _values, string _imagePath, string _templateFile, string _outputFile)
        {
            InstanceMe(_values, _imagePath, _templateFile, _outputFile);
            string err = CheckPathAndFiles();
            if (err != "")
            {
                throw new Exception(err);
            }
        }

        /// <summary>
        /// Also gives ImagesToAttach a new empty list.
        /// </summary>
        public void InstanceMe(Dictionary<string,object> _values, string _imagePath, string _templateFile, string _outputFile)
        {
            this.Values = _values; 
            this.ImgPath = _imagePath; 
            this.TemplateFile = _templateFile; 
            this.OutputFile = _outputFile;
            this.ImagesToAttach = new List<string>();
        }

        public void Generate()
        {
            try
            {
                // Checked again because the properties may have changed since construction.
                string err = CheckPathAndFiles();
                if (err != "")
                {
                    throw new Exception(err);
                }
                HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                string txt;
                StreamReader sr = File.OpenText(TemplateFile);
                txt = sr.ReadToEnd();
                doc.LoadHtml(txt);
                // Reset before each run so new nodes are numbered from this document's highest
                // stream position.
                maxIdElement = -1;
                GetMaxIdElement(doc.DocumentNode);
                NodeElab(doc.DocumentNode);
                this.OutputHtml = doc.DocumentNode.InnerHtml;
                if (OutputFile != "")
                {
                    doc.Save(OutputFile);
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns an empty string when all checks pass, otherwise one line per problem; the output
        /// directory is checked only when OutputFile is non-empty.
        /// </summary>
        private string CheckPathAndFiles()
        {
            StringBuilder errMsg = new StringBuilder();
            if (!Directory.Exists(this.ImgPath))
            {
                errMsg.AppendLine("Path images files not found");
            }
            if (!File.Exists(this.TemplateFile))
            {
                errMsg.AppendLine("Template file not found");
            }
            if (OutputFile != "" && !Directory.Exists(Path.GetDirectoryName(this.OutputFile)))
            {
                errMsg.AppendLine("Path output file not found");
            }
            return errMsg.ToString();
        }
        int maxIdElement = -1;
        /// <summary>
        /// Depth-first search for the largest StreamPosition in the subtree; the result seeds the
        /// index given to nodes created later.
        /// </summary>
        private void GetMaxIdElement(HtmlAgilityPack.HtmlNode node)
        {
            if (node.StreamPosition > maxIdElement)
            {
                maxIdElement = node.StreamPosition;
            }
            foreach (var childNode in node.ChildNodes)
            {
                GetMaxIdElement(childNode);
            }
        }

        /// <summary>
        /// Handles the element itself before recursing into its children, so after a grid is
        /// rebuilt the walk descends into the generated rows and cells. The six characters removed
        /// are the "omnia:" prefix, compared in upper case so case does not matter; unknown omnia:
        /// names are left as they are.
        /// </summary>
        private void NodeElab(HtmlAgilityPack.HtmlNode node)
        {
            if (node.Name.ToUpper().StartsWith("OMNIA:"))
            {
                switch(node.Name.Remove(0,6).ToUpper())
                {
                    case "TEXT":
                        TextNodeElab(node);
                        break;
                    case "IMAGE":
                        ImageNodeElab(node);
                        break;
                    case "GRID":
                        GridNodeElab(node);
                        break;
                    default:
                        break;
                }
            }
            if (node.ChildNodes != null)
            {
                foreach (var childNode in node.ChildNodes)
                {
                    NodeElab(childNode);
                }
            }
        }

        private void TextNodeElab(HtmlAgilityPack.HtmlNode node)
        {
            // Renamed even when the tag attribute is missing; in that case the content is left
            // untouched.
            node.Name = "span";
            if (node.Attributes["tag"] != null)
            {
                if (Values.ContainsKey(node.Attributes["tag"].Value) && Values[node.Attributes["tag"].Value] != null)
                {
                    node.InnerHtml = GetFormattedValue(node.Attributes["type"], Values[node.Attributes["tag"].Value].ToString(), node.Attributes["format"]);
                }
                else
                {
                    // A missing key or a null value keeps the original inner HTML but wraps it in
                    // an error marker, so gaps show in the output.
                    node.InnerHtml = "ERROR TAG NOT FOUND **** " + node.InnerHtml + " ****";
                }
            }
        }

        private void ImageNodeElab(HtmlAgilityPack.HtmlNode node)
        {
            node.Name = "img";
            if (node.Attributes["src"] != null)
            {
                string newSrc = ImgPath + node.Attributes["src"].Value;
                ImagesToAttach.Add(node.Attributes["src"].Value);
                // cid: addresses a MIME part by its Content-ID, so the names collected above must
                // be attached under those same IDs for the images to show.
                node.Attributes["src"].Value = "cid:" + node.Attributes["src"].Value;
            }
        }

        private void GridNodeElab(HtmlAgilityPack.HtmlNode node)
        {
            // Without a DataTable, or with zero rows, the element is left unchanged as omnia:grid.
            DataTable dts = GetDatasource(node);
            if (dts == null || dts.Rows.Count == 0)
            {
                return;
            }
            List<HtmlAgilityPack.HtmlNode> columns = new List<HtmlAgilityPack.HtmlNode>();
            // The table is built as a detached node; only its inner HTML is copied into the grid
            // element at the end.
            HtmlAgilityPack.HtmlNode table = new HtmlAgilityPack.HtmlNode(HtmlAgilityPack.HtmlNodeType.Element, node.OwnerDocument, maxIdElement++);
            table.Name = "table";
            // The header row uses headerStyle only; unlike data rows it has no fallback style.
            HtmlAgilityPack.HtmlNode headerRow = AddRow(table, node, RowStyles.headerStyle);
            foreach (var col in node.ChildNodes)
            {
                if (col.Name.ToUpper().Equals("OMNIA:COLUMN"))
                {
                    string headerText = "";
                    if (col.Attributes["header"] != null && col.Attributes["header"].Value != "")
                    {
                        headerText = col.Attributes["header"].Value;
                    }
                    else if (col.Attributes["name"] != null && col.Attributes["name"].Value != "")
                    { 
                        headerText = col.Attributes["name"].Value; 
                    }
                    // && binds tighter than ||, so a column is kept when it has both a header text
                    // and a name, or when its type is free. For example, header="Total" without a
                    // name is dropped, while type="free" alone is kept with an empty header cell.
                    if (headerText != "" && col.Attributes["name"] != null && col.Attributes["name"].Value != "" || (col.Attributes["type"] != null && col.Attributes["type"].Value == "free"))
                    {
                        HtmlAgilityPack.HtmlNode header = AddCol(headerRow, col, headerText);
                        columns.Add(col);
                    }
                }
            }
            for (int rowIndx = 0; rowIndx < dts.Rows.Count; rowIndx++)
            {
                DataRow row = dts.Rows[rowIndx];
                // Row 0 counts as even, so the first data row gets evenRowStyle, the second
                // oddRowStyle, and so on.
                RowStyles rStyle = (rowIndx % 2 == 0 ? RowStyles.evenRowStyle : RowStyles.oddRowStyle);
                HtmlAgilityPack.HtmlNode rowNode = AddRow(table, node, rStyle);
                for (int colIndx = 0; colIndx < columns.Count; colIndx++)
                {
                    HtmlAgilityPack.HtmlNode column = columns[colIndx];
                    HtmlAgilityPack.HtmlNode colNode = AddCol(rowNode, column, row);
                }
            }
            // These attributes only steer generation and are removed; any others on the grid
            // element, such as class, stay on the resulting table.
            node.Attributes.Remove("dataSource");
            node.Attributes.Remove("headerStyle");
            node.Attributes.Remove("evenRowStyle");
            node.Attributes.Remove("oddRowStyle");

            node.Name = table.Name;
            // Replaces the column definitions with the generated header and data rows.
            node.InnerHtml = table.InnerHtml;
        }

        /// <summary>
        /// Appends a new tr to the table. Its style comes from the attribute named after the
        /// RowStyles member, and a missing even or odd style falls back to the other one, so a grid
        /// with only evenRowStyle uses it on every data row.
        /// </summary>
        private HtmlAgilityPack.HtmlNode AddRow(HtmlAgilityPack.HtmlNode node, HtmlAgilityPack.HtmlNode omniaNode, RowStyles rowStyle)
        {
            HtmlAgilityPack.HtmlNode row = new HtmlAgilityPack.HtmlNode(HtmlAgilityPack.HtmlNodeType.Element, node.OwnerDocument, maxIdElement++);
            row.Name = "tr";
            string style = "";
            if (omniaNode.Attributes[rowStyle.ToString()] != null)
            {
                style = omniaNode.Attributes[rowStyle.ToString()].Value;
            }
            else
            {
                if (rowStyle == RowStyles.oddRowStyle && omniaNode.Attributes[rowStyle.ToString()] == null)
                {
                    if (omniaNode.Attributes[RowStyles.evenRowStyle.ToString()] != null)
                    {
                        style = omniaNode.Attributes[RowStyles.evenRowStyle.ToString()].Value;
                    }
                }
                else if (rowStyle == RowStyles.evenRowStyle && omniaNode.Attributes[rowStyle.ToString()] == null)
                {
                    if (omniaNode.Attributes[RowStyles.oddRowStyle.ToString()] != null)
                    {
                        style = omniaNode.Attributes[RowStyles.oddRowStyle.ToString()].Value;
                    }
                }
            }
            if (style != "")
            {
                try
                {
                    row.Attributes.Add("style", style);
                }
                catch
                {
                }
            }
            node.AppendChild(row);

            return row;
        }

        /// <summary>
        /// value is either a DataRow for a data cell or the header text; the header text "NO
        /// HEADER" yields an empty cell.
        /// </summary>
        private HtmlAgilityPack.HtmlNode AddCol(HtmlAgilityPack.HtmlNode rowNode, HtmlAgilityPack.HtmlNode omniaColumn, object value)
        {
            HtmlAgilityPack.HtmlNode col = new HtmlAgilityPack.HtmlNode(HtmlAgilityPack.HtmlNodeType.Element, rowNode.OwnerDocument, maxIdElement++);
            col.Name = "td";
            if (value is DataRow)
            {
                if (omniaColumn.Attributes["type"] != null && omniaColumn.Attributes["type"].Value == "free")
                {
                    // A free column's content is processed as a template fragment and copied into
                    // every row as is; it does not read from the row.
                    NodeElab(omniaColumn);
                    col.InnerHtml = omniaColumn.InnerHtml;
                }
                else
                {
                    DataRow dr = (DataRow)value;
                    string attName = omniaColumn.Attributes["name"].Value;
                    try
                    {
                        // A column name missing from the row throws here, which leaves the cell
                        // empty.
                        col.InnerHtml = GetFormattedValue(omniaColumn.Attributes["type"], dr[attName].ToString(), omniaColumn.Attributes["format"]);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                if (value.ToString() != "NO HEADER")
                {
                    col.InnerHtml = value.ToString();
                }
            }
            // Every other column attribute, such as style or format, is copied onto the td, on
            // header and data cells alike.
            for (int i = 0; i < omniaColumn.Attributes.Count; i++)
            {
                string attName = omniaColumn.Attributes[i].Name.ToLower();
                if (attName != "name" && attName != "header"  && attName != "type" )
                {
                    col.Attributes.Add(omniaColumn.Attributes[i]);
                }
            }
            rowNode.AppendChild(col);
            return col;
        }

        /// <summary>
        /// Parses value by type (string, datetime, int or float; missing or unknown types keep the
        /// text) and applies the optional .NET format string, e.g. type int, value "42", format
        /// "D5" gives "00042". Parsing and formatting use the current culture. The result is
        /// HTML-encoded, and a parse failure returns an empty string.
        /// </summary>
        private string GetFormattedValue(HtmlAgilityPack.HtmlAttribute type, string value, HtmlAgilityPack.HtmlAttribute format)
        {
            string res = "";
            string cellType = (type == null ? "string" : type.Value);
            
            try
            {
                switch (cellType)
                {
                    case "string":
                        res = value;
                        break;
                    case "datetime":
                        {
                            DateTime tmp = DateTime.Parse(value);
                            if (format != null && format.Value != "")
                                res = tmp.ToString(format.Value);
                            else
                                res = tmp.ToString();
                        }
                        break;
                    case "int":
                        {
                            int tmp = Int32.Parse(value);
                            if (format != null && format.Value != "")
                                res = tmp.ToString(format.Value);
                            else
                                res = tmp.ToString();
                        }
                        break;
                    case "float":
                        {
                            float tmp = float.Parse(value);
                            if (format != null && format.Value != "")
                                res = tmp.ToString(format.Value);
                            else
                                res = tmp.ToString();
                        }
                        break;
                    default:
                        res = value;
                        break;
                }
                res = WebUtility.HtmlEncode(res);
            }
            catch
            {
            }
            return res;
        }

		/// <summary>
		/// Returns null when the dataSource attribute is missing or empty, or when it names a key
		/// that is absent, null or not a DataTable.
		/// </summary>
		private DataTable GetDatasource(HtmlAgilityPack.HtmlNode node)
		{
			if (node.Attributes["dataSource"] == null || node.Attributes["dataSource"].Value == "")
			{
				return null;
			}
			string dtsName = node.Attributes["dataSource"].Value;
			if (!Values.ContainsKey(dtsName) || Values[dtsName] == null || !(Values[dtsName] is DataTable))
			{
				return null;
			}
			return (DataTable)Values[dtsName];
		}

        /// <summary>
        /// Reads the whole file and returns it as a base64 data URI with the image/jpg media type,
        /// whatever the file's actual format.
        /// </summary>
        private string MakeImageSrcData(string filename) 
        {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            Byte[] bytes = new Byte[fs.Length];
            fs.Read(bytes, 0, Convert.ToInt32(fs.Length)); 
            return "data:image/jpg;base64," + Convert.ToBase64String(bytes, Base64FormattingOptions.None);
        }
    }
}
