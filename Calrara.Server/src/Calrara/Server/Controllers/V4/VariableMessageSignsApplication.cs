/*
 * Serves variable message sign data from SQL tables and stored procedures, and posts new icons and
 * messages to signs. VariableMessageSigns, VariableMessageSignLayouts and
 * VariableMessageSignLayoutImages are read-only and turn rows into DTOs.
 * PostVariableMessageSignImages and PostVariableMessageSignMessage write queue or icon data and
 * call HTTP clients. The message path resolves the panel and its modules, builds one queue-detail
 * row per picto or text of each page, and compares the page with messages already queued for the
 * panel using the private helpers. It then either inserts a new queue and asks the message manager
 * to process it, or updates the matching queue. Each public method creates its own database link
 * and returns a Fail DTO on any exception; the helpers rethrow errors as ArgumentException for
 * that catch.
 */
using AutoMapper;
using DatexIIVmsRestApi;
using HtmlAgilityPack;
using Calrara.Server.Controllers.V4.MultiString;
using Calrara.Server.Database;
using Calrara.Server.DataModels;
using Calrara.Server.Model;
using Calrara.Server.Services;
using Calrara.Server.Util;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web.Http.Routing;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V4 {
    public class VariableMessageSignsApplication {

        /// <summary>
        /// Projection label put on every GeoInfo built by VariableMessageSigns; the coordinates are
        /// read as stored and are not converted.
        /// </summary>
        private static readonly string PROJECTION_WGS84 = "EPSG:4326 / WGS 84";

        /// <summary>
        /// Lists every non-deleted panel with its style. When uh is null, no Uri is set; otherwise
        /// token is appended to each Uri exactly as given. Any exception from any row, such as a
        /// malformed style XML or a missing hasSequence key, is logged and the whole list becomes
        /// Fail rather than a partial result.
        /// </summary>
        public VariableMessageSignsDto VariableMessageSigns(string token = "", UrlHelper uh = null) {
            try {
                var trafficSigns = new VariableMessageSignContainer();
                MisticDatabaseLink li = new MisticDatabaseLink() {
                    CommandType = CommandType.Text
                };

                // panelId is exposed as ExternalCode and the style description as Model.
                // styleFileXml supplies the panel size, and hasSequence holds the sequence
                // settings parsed further down.
                string query = @"
                    SELECT S.hasSequence, P.GUID, P.panelId AS ExternalCode, P.Description, LastUpdate = null, P.latitude AS WGS84Latitude, P.longitude AS WGS84Longitude, Model = S.description, S.styleFileXml, S.GUID as StyleGuid
                    FROM S_VMS_PANELS P 
                    INNER JOIN S_VMS_STYLES S ON P.styleId = S.styleId 
                    WHERE P.isDeleted = 0 
                ";

                // The using block disposes the table after the rows are copied. A null table skips
                // the loop and still returns Success with an empty container.
                DataTable dt = li.ExecuteQuery(query);
                using (dt) {
                    if (dt != null) {
                        foreach (DataRow dr in dt.Rows) {
                            var variableMessageSign = new VariableMessageSign();
                            // Field<int> requires an int, non-null panelId; a NULL there throws
                            // and fails the whole call.
                            variableMessageSign.Code = dr.Field<int>("ExternalCode").ToString();
                            variableMessageSign.Description = dr.Field<string>("Description");
                            variableMessageSign.Model = dr.Field<string>("Model");

                            if (DBNull.Value != dr["LastUpdate"]) {
                                // The sortable "s" format carries no zone designator, so "Z" is
                                // appended after the value is converted to UTC.
                                variableMessageSign.LastUpdateTimeUTC = ((DateTime)dr["LastUpdate"]).ToUniversalTime().ToString("s") + "Z";
                            }

                            // The GUID, the Uri and the GeoInfo are set only for panels whose GUID
                            // is not NULL.
                            if (DBNull.Value != dr["GUID"]) {
                                variableMessageSign.GUID = dr.Field<Guid>("GUID").ToString();
                                
                                if (uh != null) {
                                    // The route named "SCS" is filled with controller, action and
                                    // id, and the token is added as a query string.
                                    variableMessageSign.Uri = uh.Link("SCS", new { action = "index", controller = "variablemessagesigns", id = (Guid)dr["GUID"] }) + "?token=" + token;
                                    // Replace drops the "/index" action segment so the Uri ends at
                                    // the panel id. It removes every occurrence of that text in
                                    // the link.
                                    variableMessageSign.Uri = variableMessageSign.Uri.Replace("/index", "");
                                }

                                // GeoInfo stays null when either coordinate is NULL. The unboxing
                                // casts need both columns to come back as double.
                                variableMessageSign.GeoInfo = (dr["WGS84Latitude"] == DBNull.Value || dr["WGS84Longitude"] == DBNull.Value) ? null : new GeoInfo {
                                    Latitude = (double)dr["WGS84Latitude"],
                                    Longitude = (double)dr["WGS84Longitude"],
                                    Projection = PROJECTION_WGS84
                                };
                            }

                            variableMessageSign.Type = "VARIABLE_MESSAGE_SIGN";

                            var signlayout = new SignLayout();
                            var xmlSerializer = new XmlSerializer(signlayout.GetType());
                            // The style XML is parsed once per row. A NULL or malformed document
                            // throws, and the catch turns that into Fail.
                            signlayout = (SignLayout)xmlSerializer.Deserialize(new StringReader(dr.Field<string>("styleFileXml")));
                            // Size comes only from the first logical unit. If there is no unit or
                            // no Size, the value is null and the matching parameter is left out.
                            int? panelWidth = signlayout?.LogicalUnit?.FirstOrDefault()?.Size?.Width;
                            int? panelHeight = signlayout?.LogicalUnit?.FirstOrDefault()?.Size?.Height;

                            variableMessageSign.Parameters = new List<EquipmentParameter>{
                                new EquipmentParameter{
                                    // StyleGUID is always the first parameter. The lookup works
                                    // against the StyleGuid alias because DataTable column names
                                    // match without regard to case.
                                    Parameter = "StyleGUID",
                                    Value = dr.Field<Guid>("StyleGUID").ToString()
                                }
                            };
                            if (panelWidth != null) {
                                variableMessageSign.Parameters.Add(new EquipmentParameter {
                                    Parameter = "width",
                                    Value = panelWidth.Value.ToString()
                                });
                            }
                            if (panelHeight != null) {
                                variableMessageSign.Parameters.Add(new EquipmentParameter {
                                    Parameter = "heigth",
                                    Value = panelHeight.Value.ToString()
                                });
                            }

                            // hasSequence holds semicolon-separated key=value pairs, e.g.
                            // "enabled=True;maxPages=3;maxTimeInterval=10;uniqueTimeInterval=5".
                            // Empty entries are dropped. A pair without '=' throws at parts[1],
                            // and a repeated key throws in Add. Any text after a second '=' in a
                            // pair is discarded.
                            var hasSequenceParameters = new Dictionary<string, string>();
                            foreach (string kvp in dr.Field<string>("hasSequence").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
                                var parts = kvp.Split('=');
                                hasSequenceParameters.Add(parts[0], parts[1]);
                            }
                            // "enabled" must be exactly "True". For example,
                            // "enabled=False;maxPages=3" yields MaxPages "-1". A missing enabled,
                            // maxPages, maxTimeInterval or uniqueTimeInterval key throws
                            // KeyNotFoundException.
                            variableMessageSign.Parameters.Add(new EquipmentParameter {
                                Parameter = "MaxPages",
                                Value = hasSequenceParameters["enabled"] == "True" ? hasSequenceParameters["maxPages"] : "-1"
                            });
                            variableMessageSign.Parameters.Add(new EquipmentParameter {
                                Parameter = "SequencePageMaxDuration",
                                Value = hasSequenceParameters["maxTimeInterval"]
                            });
                            variableMessageSign.Parameters.Add(new EquipmentParameter {
                                Parameter = "UniqueTimeInterval",
                                Value = hasSequenceParameters["uniqueTimeInterval"]
                            });
                            trafficSigns.Add(variableMessageSign);
                        }
                    }
                }
                return VariableMessageSignsDto.Success(trafficSigns);
            }catch(Exception ex) {
                Logger.Instance.Error("VariableMessageSigns", ex);
                return VariableMessageSignsDto.Fail();
            }
        }

        /// <summary>
        /// Builds one DTO per layout. The procedure returns rows that can repeat a layout, e.g. one
        /// per font, so rows are grouped by LayoutGUID. Layout XML, name and multi text are taken
        /// from the first row of each group.
        /// </summary>
        public VariableMessageSignLayoutsDto VariableMessageSignLayouts(Guid? styleGuid) {
            try {
                var mdl = new MisticDatabaseLink { CommandType = CommandType.StoredProcedure };
                // With a null styleGuid the procedure is called with no styleGuid argument at all.
                if (styleGuid.HasValue) mdl.AddParameter("styleGuid", styleGuid);
                DataTable dataTable = mdl.ExecuteQuery("GetVariableMessageSignLayouts");
                List<VariableMessageSignLayoutDto> vmsLayouts = new List<VariableMessageSignLayoutDto>();

                foreach (var rows in dataTable.AsEnumerable().GroupBy(r => r.Field<Guid>("LayoutGUID"))) {
                    // Rows whose fontName is blank are skipped. multiFonts is a deferred query
                    // over the group's rows, so the DTOs are built when it is enumerated.
                    IEnumerable<MultiFontDto> multiFonts = rows.Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("fontName"))).Select(r => new MultiFontDto(r.Field<string>("fontName")));
                    var firstRow = rows.First();
                    var signLayout = new SignLayout();
                    var xmlSerializer = new XmlSerializer(signLayout.GetType());
                    signLayout = (SignLayout)xmlSerializer.Deserialize(new StringReader(firstRow.Field<string>("layoutFileXml")));
                    // The name comes from the parsed XML and not from a column, so every layout's
                    // XML must deserialize or the whole call fails.
                    var vmsLayout = new VariableMessageSignLayoutDto(firstRow.Field<Guid>("LayoutGUID").ToString(), signLayout.Name, firstRow.Field<string>("layoutMulti"), multiFonts);
                    vmsLayouts.Add(vmsLayout);
                }

                return VariableMessageSignLayoutsDto.Success(vmsLayouts);
            } catch (Exception ex) {
                Logger.Instance.Error("VariableMessageSignLayouts", ex);
                return VariableMessageSignLayoutsDto.Fail();
            }
        }

        /// <summary>
        /// Returns each image row of one layout as a resource name plus its Base64 data.
        /// </summary>
        public VariableMessageSignLayoutImagesDto VariableMessageSignLayoutImages(Guid layoutGuid) {
            try {
                var mdl = new MisticDatabaseLink { CommandType = CommandType.StoredProcedure };
                mdl.AddParameter("layoutGuid", layoutGuid);
                DataTable dataTable = mdl.ExecuteQuery("GetVariableMessageSignLayoutImages");
                // Select is deferred, so the image DTOs are built when the returned collection is
                // enumerated.
                var images = dataTable.AsEnumerable().Select(row => new VariableMessageSignLayoutImageDto(row.Field<string>("guiResource"), row.Field<string>("Base64")));

                return VariableMessageSignLayoutImagesDto.Success(images);
            } catch (Exception ex) {
                Logger.Instance.Error("VariableMessageSignLayoutImages", ex);
                return VariableMessageSignLayoutImagesDto.Fail();
            }
        }

        /// <summary>
        /// For each image, in order: decode it to read its size, upload it, then save it against
        /// every layout slot that the procedure returns for that size. The first upload or save
        /// that fails ends the call with Fail, and images handled before it are not undone here.
        /// Exceptions return Fail without being logged.
        /// </summary>
        public PostVariableMessageSignImagesResDto PostVariableMessageSignImages(PostVariableMessageSignImagesReqDto req) {
            try {
                var mdl = new MisticDatabaseLink { CommandType = CommandType.StoredProcedure };
                var misticHttpClient = new MisticHttpClient();
                foreach (var image in req.Images) {
                    int width = 0;
                    int height = 0;
                    // Invalid Base64 or bytes that are not an image throw here, before any upload,
                    // and end in Fail.
                    using (var memoryStream = new MemoryStream(Convert.FromBase64String(image.Base64))) {
                        var img = Image.FromStream(memoryStream);
                        width = img.Width;
                        height = img.Height;
                        img.Dispose();
                    }
                    // Upload happens before the database lookup, so an icon can be uploaded even
                    // when no layout slot matches it.
                    bool success = misticHttpClient.UploadIcon(image.ImageName, image.Base64);
                    if (!success) {
                        return PostVariableMessageSignImagesResDto.Fail();
                    }
                    // Without a LayoutGUID, only the image width and height are passed to the
                    // lookup.
                    if (req.LayoutGUID.HasValue)
                        mdl.AddParameter("layoutGuid", req.LayoutGUID);
                    mdl.AddParameter("imageWidth", width);
                    mdl.AddParameter("imageHeigth", height);
                    var ds = mdl.ExecuteQuery("GetPostVariableMessageSignImagesDto");
                    // The shared mapper turns each result row into one LayoutImageEditDto. The
                    // save below runs once per row.
                    IEnumerable<LayoutImageEditDto> layoutLayouts = MapperWrapper.Instance.Mapper.Map<IEnumerable<LayoutImageEditDto>>(ds.CreateDataReader());
                    foreach (var layoutImageEditDto in layoutLayouts) {
                        // The icon is attached to the style, logical unit, layout and virtual unit
                        // from the row, together with the request's phrase.
                        bool response = misticHttpClient.SaveIcon(layoutImageEditDto.StyleId, layoutImageEditDto.LogicalUnitId, layoutImageEditDto.LayoutId, layoutImageEditDto.VirtualUnitId, image.ImageName, image.Phrase);
                        if (!response)
                            return PostVariableMessageSignImagesResDto.Fail();
                    };

                }
                return PostVariableMessageSignImagesResDto.Success();
            } catch (Exception) {
                return PostVariableMessageSignImagesResDto.Fail();
            }
        }

        /// <summary>
        /// Sends each page of the request to the panel identified by VariableMessageSignGUID. Pages
        /// are handled in order, and each page is inserted or updated on its own, so a failure on a
        /// later page leaves the earlier pages already queued. The full request is logged as JSON
        /// on entry and again on any exception.
        /// </summary>
        public PostVariableMessageSignResDto PostVariableMessageSignMessage(PostVariableMessageSignMessageReqDto req) {
            try {
                var empathMessageManagerHttpClient = new EmpathMessageManagerHttpClient();
                bool isNewMessage = false;
                Logger.Instance.Info("PostVariableMessageSignMessage - message received : " + Newtonsoft.Json.JsonConvert.SerializeObject(req));
                var mdl = new MisticDatabaseLink { CommandType = CommandType.Text };
                // -1 marks an id that has not been resolved yet.
                int panelId = -1;
                int layoutId = -1;
                List<VuQueueDetailsDto> queueList = new List<VuQueueDetailsDto>();
                List<int> qdList = new List<int>();
                #region GetPanelModules
                mdl.AddParameter("variableMessageSignGUID", req.VariableMessageSignGUID.ToString());
                mdl.ExecuteScalar(@"select panelId from S_VMS_PANELS p where p.GUID = @variableMessageSignGUID", ref panelId);
                mdl.AddParameter("panelId", panelId);
                var q = @"
                        select moduleId, panelId, name, orderNumber 
                        from S_VMS_PANELMODULES pm
                        where pm.panelId = @panelId
                    ";
                // Panel modules are matched later by OrderNumber against the Address of each
                // logical unit.
                var panelModules = MapperWrapper.Instance.Mapper.Map<IEnumerable<PanelModulesDto>>(mdl.ExecuteQuery(q).CreateDataReader());
                #endregion
                // k is the zero-based page index, incremented at the end of each page. uiQueueId
                // is copied into each detail DTO as it is built, before any insert gives it a real
                // value.
                int k = 0;
                int uiQueueId = -1;
                int moduleId = -1;
                long queueIdSent = -1;
                #region GetLayoutId
                // The existing-queue lookup runs once, before the page loop, and only when there
                // are pages. Rows[0] throws when a layout GUID is unknown, which ends in Fail.
                if (req.Pages.Any()) {
                    mdl.AddParameter("layoutGUID", req.Pages.Last().LayoutGUID.ToString());
                    mdl.CommandType = CommandType.Text;
                    DataTable dt = mdl.ExecuteQuery(@"select layoutId from S_VMS_LAYOUTS p where p.GUID = @LayoutGUID");
                    layoutId = dt.Rows[0].Field<int>("layoutId");

                    // Ids of active queues for this panel, highest priority first. Their detail
                    // rows are the candidates each page is compared against.
                    qdList = GetQueueIdsToUpdate(panelId);

                    if (qdList.Any()) {
                        queueList = GetVuQueueDetailsFromQueue(qdList);
                    }
                }
                #endregion
                foreach (var p in req.Pages) {
                    // The page's MULTI string is split into pictos and texts, each tagged with the
                    // index of the virtual unit it belongs to.
                    var multiContent = new MultiStringContent(p.MULTIString);
                    mdl.AddParameter("layoutGUID", p.LayoutGUID.ToString());
                    mdl.CommandType = CommandType.Text;
                    DataTable dt = mdl.ExecuteQuery(@"select layoutId, layoutFileXml from S_VMS_LAYOUTS p where p.GUID = @LayoutGUID");
                    // layoutId is overwritten for each page, so the detail rows and the insert use
                    // the current page's layout.
                    layoutId = dt.Rows[0].Field<int>("layoutId");
                    var signLayout = new SignLayout();
                    var xmlSerializer = new XmlSerializer(signLayout.GetType());
                    signLayout = (SignLayout)xmlSerializer.Deserialize(new StringReader(dt.Rows[0].Field<string>("layoutFileXml")));
                    var vuQueueDto = new List<VuQueueDetailsDto>();
                    var vuIndex = 0;
                    // Address must parse as an int equal to a module's OrderNumber. A non-numeric
                    // address or no matching module throws and ends in Fail.
                    foreach (var lu in signLayout.LogicalUnit) {
                        moduleId = panelModules
                            .First(pm => pm.OrderNumber == int.Parse(lu.Address))
                            .ModuleId;
                        // vuIndex is not reset between logical units. With units of 2 and 1
                        // virtual units, the indices run 0, 1, then 2, and the MULTI content is
                        // matched to these flattened indices.
                        foreach (var vu in lu.VirtualUnit) {
                            var vuPictos = multiContent.Pictos.Where(content => content.VuIndex == vuIndex);
                            var vuTexts = multiContent.Texts.Where(content => content.VuIndex == vuIndex);

                            // && binds before ||, so this fails a Graphic unit that has no picto
                            // or a Text unit that has no text. Units of any other type pass even
                            // with no content.
                            if (vu.Type == "Graphic" && !vuPictos.Any() || vu.Type == "Text" && !vuTexts.Any()) {
                                Logger.Instance.Error("PostVariableMessageSignMessage - wrong request or configuration " + Newtonsoft.Json.JsonConvert.SerializeObject(req));
                                return PostVariableMessageSignResDto.Fail();
                            }

                            foreach (var pic in vuPictos) {
                                // Picto rows use font size 0. PageNumber is the total page count,
                                // and TimeInterval falls back to -1 when the page has no duration.
                                vuQueueDto.Add(new VuQueueDetailsDto() {
                                    EffectType = 70,
                                    LayoutRows = "00 00 00",
                                    IconRows = "00 00 00",
                                    SymbolRows = "00 00 00",
                                    FontDimRows = "00 00 00 00 00 00",
                                    ModuleId = moduleId,
                                    UiQueueId = uiQueueId,
                                    Message = pic.ToMisticVmsContent(),
                                    FontSize = 0,
                                    OrderNumber = 0,
                                    PageIndex = k,
                                    PageNumber = req.Pages.Count(),
                                    TimeInterval = p.PageDuration ?? -1,
                                    LayoutId = layoutId,
                                    MessageMulti = pic.Value,
                                    VirtualUnitId = vu.Id
                                });
                            }
                            // Text rows are built like picto rows but carry the text's font size
                            // cast to short.
                            foreach (var text in vuTexts) {
                                vuQueueDto.Add(new VuQueueDetailsDto() {
                                    EffectType = 70,
                                    LayoutRows = "00 00 00",
                                    IconRows = "00 00 00",
                                    SymbolRows = "00 00 00",
                                    FontDimRows = "00 00 00 00 00 00",
                                    ModuleId = moduleId,
                                    UiQueueId = uiQueueId,
                                    Message = text.ToMisticVmsContent(),
                                    FontSize = (short)text.FontSize,
                                    OrderNumber = 0,
                                    PageIndex = k,
                                    PageNumber = req.Pages.Count(),
                                    TimeInterval = p.PageDuration ?? -1,
                                    LayoutId = layoutId,
                                    MessageMulti = text.Value,
                                    VirtualUnitId = vu.Id
                                });
                            }

                            vuIndex++;
                        }
                    }

                    isNewMessage = false;
                    // A page that produced no rows is neither inserted nor updated, but k still
                    // advances.
                    if (vuQueueDto.Any()) {
                        var message = "";

                        // Concatenating the multi strings in module and virtual-unit order gives a single key
                        // for the page, so it can be compared with messages already queued for the
                        // same panel, which getMessageListDictionary builds in the same order.
                        foreach (var vuQueue in vuQueueDto.OrderBy(x => x.ModuleId).ThenBy(x => x.VirtualUnitId).Select(x => x.MessageMulti)) {
                            message += vuQueue;
                        }

                        var messageListDictionary = new Dictionary<long, string>(); // index = uiQueueId, value = message
                        if (queueList.Any()) {
                            messageListDictionary = getMessageListDictionary(queueList, moduleId);
                        }

                        // The match is an exact string comparison. Rows "AB" at module 2 and "CD"
                        // at module 1 join as "CDAB", and only a queued message that joins to the
                        // same "CDAB" counts as equal.
                        if (!messageListDictionary.ContainsValue(message)) {
                            isNewMessage = true;
                        } else {
                            // The dictionary key is a detail row's uiQueueId and is stored in
                            // queueIdSent. The next line looks up that queue's queueIdSent and
                            // stores it in uiQueueId.
                            queueIdSent = messageListDictionary.FirstOrDefault(t => t.Value == message).Key;
                            uiQueueId = getQueueIdSentFromUiQueueIdSent(queueIdSent);
                            Logger.Instance.Info($"PostVariableMessageSignMessage - Updating uiQueueId : {queueIdSent} , queueId : {uiQueueId}");
                        }

                        if (isNewMessage) {
                            #region InsertMessageVuQueue

                            mdl.CommandType = CommandType.StoredProcedure;
                            mdl.AddParameter("panelId", panelId);
                            mdl.AddParameter("layoutId", layoutId);
                            mdl.AddParameter("priorityy", req.Priority);
                            mdl.AddParameter("insertDate", DateTime.Now);
                            mdl.AddParameter("modifyDate", DateTime.Now);
                            mdl.AddParameter("validFrom", req.ValidFrom.ToLocalTime());
                            mdl.AddParameter("validTo", req.ValidTo.ToLocalTime());
                            // The procedure's scalar result becomes the new uiQueueId. The details
                            // below are inserted with this value and not with the UiQueueId held
                            // in the DTOs. ValidFrom and ValidTo are converted to local time, and
                            // the insert and modify dates use local now.
                            mdl.ExecuteScalar("InsertMessageVuQueue", ref uiQueueId);

                            #endregion
                            // One InsertMessageVuQueueDetails call runs per picto or text row, in
                            // the order the rows were built.
                            foreach (var vu in vuQueueDto) {
                                #region InsertMessageVuQueueDetails

                                mdl.CommandType = CommandType.StoredProcedure;

                                mdl.AddParameter("uiQueueId", uiQueueId);
                                mdl.AddParameter("moduleId", @vu.ModuleId);
                                mdl.AddParameter("virtualUnitId", vu.VirtualUnitId);
                                mdl.AddParameter("message", @vu.Message);
                                mdl.AddParameter("layoutRows", @vu.LayoutRows);
                                mdl.AddParameter("iconRows", @vu.IconRows);
                                mdl.AddParameter("symbolRows", @vu.SymbolRows);
                                mdl.AddParameter("fontDimRows", @vu.FontDimRows);
                                mdl.AddParameter("fontSize", @vu.FontSize);
                                mdl.AddParameter("orderNumber", @vu.OrderNumber);
                                mdl.AddParameter("pageIndex", @vu.PageIndex);
                                mdl.AddParameter("pageNumber", @vu.PageNumber);
                                mdl.AddParameter("timeInterval", @vu.TimeInterval);
                                mdl.AddParameter("layoutId", @vu.LayoutId);
                                mdl.AddParameter("messageMulti", @vu.MessageMulti);
                                mdl.AddParameter("effectType", @vu.EffectType);
                                mdl.ExecuteNonQuery("InsertMessageVuQueueDetails");

                                #endregion
                            }

                            Logger.Instance.Info($"PostVariableMessageSignMessage - Sending to Empath Message Manager the Process Request(Base Address : {OmniaDatabase.Instance.EmpathMessageManagerUrl}) with id : {uiQueueId}");
                            // Processing is requested only after the queue and all its details are
                            // inserted. A false result returns Fail, but the inserted rows remain.
                            bool success = empathMessageManagerHttpClient.ProcessMessageQueue(uiQueueId);
                            if (!success) {
                                return PostVariableMessageSignResDto.Fail();
                            }
                        } else {
                            #region UpdateMessageVuQueueQueue

                            // Because the two ids were swapped into each other's variables above,
                            // the "uiQueueId" parameter receives the matched uiQueueId and
                            // "queueIdSent" receives the looked-up queueIdSent. Only validTo,
                            // priority and modifyDate are passed as new values.
                            mdl.CommandType = CommandType.StoredProcedure;

                            mdl.AddParameter("panelId", panelId);
                            mdl.AddParameter("uiQueueId", queueIdSent);
                            mdl.AddParameter("queueIdSent", uiQueueId);
                            mdl.AddParameter("modifyDate", DateTime.Now);
                            mdl.AddParameter("validTo", req.ValidTo.ToLocalTime());
                            mdl.AddParameter("priority", req.Priority);
                            var result = mdl.ExecuteNonQuery("UpdateMessageVuQueueQueue");
                            if (!result) {
                                Logger.Instance.Error($"PostVariableMessageSignMessage - Update Fail on queueId : {uiQueueId}");
                                return PostVariableMessageSignResDto.Fail();
                            }

                            #endregion
                        }
                    }
                    k++;
                }

                // A request with no pages returns Success after only the panel and module lookups.
                return PostVariableMessageSignResDto.Success();
            } catch (Exception ex) {
                Logger.Instance.Error("PostVariableMessageSignMessage - wrong request or configuration " + Newtonsoft.Json.JsonConvert.SerializeObject(req), ex);
                return PostVariableMessageSignResDto.Fail();
            }
        }

        /// <summary>
        /// Joins, for each queue, the MessageMulti of its detail rows into one string keyed by
        /// UiQueueId. For example, (5,m1,"A"), (5,m2,"B"), (7,m1,"C") yields {5:"AB", 7:"C"}.
        /// Sorting by queue id makes each queue a single run, so Add never meets a duplicate key.
        /// </summary>
        private Dictionary<long, string> getMessageListDictionary(List<VuQueueDetailsDto> queueDetailsList, int moduleId) {
            var messageListDictionary = new Dictionary<long, string>(); ;
            var uiQueueId = (long)-1;
            var message = "";

            // Details are sorted by queue id, then by module and virtual unit, so each queue's
            // multi strings are joined in the same order as the new page message. The details of
            // all modules count.
            foreach (var queueDetail in queueDetailsList.OrderBy(m => m.UiQueueId).ThenBy(m => m.ModuleId).ThenBy(m => m.VirtualUnitId)) {
                // The first row, when uiQueueId is still -1, takes the else branch and starts the
                // first run. A row with a new id closes the previous run and starts its own.
                if (uiQueueId > -1 && queueDetail.UiQueueId != uiQueueId) {
                    messageListDictionary.Add(uiQueueId, message);
                    message = queueDetail.MessageMulti;
                    uiQueueId = queueDetail.UiQueueId;
                } else {
                    uiQueueId = queueDetail.UiQueueId;
                    message += queueDetail.MessageMulti;
                }
            }
            // The last run is added after the loop. If there are no details, the
            // dictionary ends up with the single entry -1 mapped to an empty string.
            messageListDictionary.Add(uiQueueId, message);
            return messageListDictionary;
        }

        /// <summary>
        /// Reads the queueIdSent of the D_VMS_VU_QUEUE row with the given uiQueueId. It returns -1
        /// when there is no row, and the last value when there are several. A NULL value fails
        /// int.Parse, and any error is rethrown as ArgumentException.
        /// </summary>
        private int getQueueIdSentFromUiQueueIdSent(long uiQueueId) {
            var result = -1;
            var mdl = new MisticDatabaseLink { CommandType = CommandType.Text };

            try {
                mdl.AddParameter("uiQueueId", uiQueueId);
                mdl.CommandType = CommandType.Text;
                // The nolock hint reads without shared locks, so rows from uncommitted
                // transactions can be seen.
                var dt = mdl.ExecuteQuery(@"select queueIdSent from D_VMS_VU_QUEUE (nolock) q where q.uiQueueId = @uiQueueId");
                foreach (DataRow row in dt.Rows) {
                    result = int.Parse(row["queueIdSent"].ToString());
                }
                return result;
            } catch (Exception ex) {
                throw new ArgumentException($" GetVuQueueDetailsFromQueue Error : {ex}");
            }
        }

        /// <summary>
        /// Runs one query per id, matching each id against q.queueIdSent, and appends each queue's
        /// detail rows in the order of the list. Any error is rethrown as ArgumentException, which
        /// the calling method's catch turns into Fail.
        /// </summary>
        private List<VuQueueDetailsDto> GetVuQueueDetailsFromQueue(List<int> list) {
            var vudQueue_list = new List<VuQueueDetailsDto>();
            var mdl = new MisticDatabaseLink { CommandType = CommandType.Text };
            try {
                foreach (var qdi in list) {
                    mdl.AddParameter("queueIdSent", qdi);
                    mdl.CommandType = CommandType.Text;
                    string query = $@"select qd.detailId, qd.uiQueueId, qd.moduleId, qd.virtualUnitId, qd.message, qd.layoutRows, qd.iconRows, qd.symbolRows, qd.fontdimRows,
                                  qd.fontSize, qd.effectType, qd.orderNumber, qd.pageIndex, qd.pageNumber, qd.timeInterval, qd.layoutId, qd.messageMulti
                           from D_VMS_VU_QUEUE (nolock) q 
                           inner join D_VMS_VU_QUEUE_DETAILS (nolock) qd
                            on q.uiQueueId = qd.uiQueueId
                            where q.queueIdSent = @queueIdSent";

                    // Each joined row is mapped to one VuQueueDetailsDto by the shared mapper; a
                    // null mapping result is skipped.
                    var vuDto = MapperWrapper.Instance.Mapper.Map<IEnumerable<VuQueueDetailsDto>>(mdl.ExecuteQuery(query).CreateDataReader());
                    if (vuDto != null) {
                        vudQueue_list.AddRange(vuDto);
                    }
                }

                return vudQueue_list;
            } catch (Exception ex) {
                throw new ArgumentException($" GetVuQueueDetailsFromQueue Error : {ex}");
            }
        }

        /// <summary>
        /// Returns queue ids. An empty list means there is nothing to renew.
        /// </summary>
        private List<int> GetQueueIdsToUpdate(int panelId) {
            MisticDatabaseLink mdl = new MisticDatabaseLink { CommandType = CommandType.Text };
            var result_list = new List<int>();
            try {
                mdl.AddParameter("panelId", panelId);
                mdl.CommandType = CommandType.Text;
                // Only queues that are not expired or deleted, that belong to this panel and have
                // insertType 7 are kept. The descending priority order carries into the detail
                // list built from these ids.
                var dt = mdl.ExecuteQuery(@"select queueId from D_VMS_QUEUE (nolock) q where q.isExpired = 0 and q.isDeleted = 0 and q.panelId = @panelId and q.insertType = 7 order by q.priority desc");
                foreach (DataRow row in dt.Rows) {
                    // The value is parsed from its string form, so a NULL queueId throws here, and
                    // the error is rethrown as ArgumentException.
                    result_list.Add(int.Parse(row["queueId"].ToString()));
                }
                return result_list;
            } catch (Exception ex) {
                throw new ArgumentException($" isMessageToUpate Error : {ex}");
            }
        }
    }
}
