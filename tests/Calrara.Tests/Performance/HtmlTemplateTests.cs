/*
 * Renders an HTML template whose omnia elements are filled from a dictionary. A text tag takes the
 * matching value, or an error marker when the key is absent. An image tag becomes an inline cid
 * reference and is listed for attachment. A grid tag becomes a table built from a DataTable, with
 * a styled header row, formatted and HTML-encoded cells, and row styles. The test writes the
 * template to a temporary folder, calls Generate and checks OutputHtml and ImagesToAttach.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Calrara.Server.Util.MapProvider;
using Xunit;

namespace Calrara.Tests.Performance
{
    public class HtmlTemplateTests
    {
        [Fact]
        public void NotificationTemplateGetsTextsGridAndInlineImages()
        {
            string dir = Cleanup.TempFolder("perf-html-");
            Directory.CreateDirectory(dir);
            string template = Path.Combine(dir, "alarm.html");
            File.WriteAllText(template,
                "<html><body><h1><omnia:text tag=\"SystemName\">x</omnia:text></h1>" +
                "<p><omnia:text tag=\"Missing\">y</omnia:text></p>" +
                "<omnia:image src=\"logo.png\"></omnia:image>" +
                "<omnia:grid dataSource=\"TabAlarms\" headerStyle=\"font-weight:bold\" evenRowStyle=\"color:red\">" +
                "<omnia:column name=\"AlarmDescription\" header=\"Alarm\"></omnia:column>" +
                "<omnia:column name=\"Count\" type=\"int\" format=\"000\"></omnia:column>" +
                "</omnia:grid></body></html>");
            var alarms = new DataTable();
            alarms.Columns.Add("AlarmDescription");
            alarms.Columns.Add("Count", typeof(int));
            alarms.Rows.Add("Lamp <failure>", 3);
            alarms.Rows.Add("Door open", 12);
            var values = new Dictionary<string, object> { { "SystemName", "Calrara" }, { "TabAlarms", alarms } };

            // The folder argument is where the template's images are looked up. The mail test
            // joins the same folder with each entry of ImagesToAttach.
            var html = new OmniaHtmlTemplate(values, dir, template);
            html.Generate();

            string output = html.OutputHtml;
            Assert.Contains("<span tag=\"SystemName\">Calrara</span>", output);
            // A tag with no entry in the dictionary keeps its inner text, wrapped in an error
            // marker, so the gap shows in the output.
            Assert.Contains("ERROR TAG NOT FOUND **** y ****", output);
            Assert.Contains("src=\"cid:logo.png\"", output);
            Assert.Equal(new List<string> { "logo.png" }, html.ImagesToAttach);
            // The header row gets the headerStyle, and a column's format attribute is copied onto
            // its header cell too.
            Assert.Contains("<tr style=\"font-weight:bold\"><td>Alarm</td><td format=\"000\">Count</td></tr>", output);
            // Cell text is HTML-encoded, and the int value 3 is formatted with "000" as 003.
            Assert.Contains("<td>Lamp &lt;failure&gt;</td><td format=\"000\">003</td>", output);
            // Odd rows take the even style when only that one is given.
            Assert.Equal(3, output.Split(new[] { "<tr style=" }, StringSplitOptions.None).Length - 1);
            // No omnia element, open or closing, may remain in the generated page.
            Assert.DoesNotContain("omnia:", output);
        }
    }
}
