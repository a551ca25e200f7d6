/*
 * This file holds the V4 variable message sign model and DTOs, plus a traffic light controller
 * status endpoint. VariableMessageSign adds a replaceable parameter list to Equipment through
 * IParameters. The layout, image and sign DTOs are immutable; their values are set only through
 * constructors. The result wrappers pair an IsSuccess flag with a payload and can be built only
 * through Success or Fail. TrafficLightControllersController serves status the same way
 * CamerasController does, using the "trafficlightcontroller" object type.
 */
using Calrara.Server.Controllers.V3;
using Calrara.Server.Database;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Xml.Serialization;
using Calrara.Server.Services;
using System.Linq.Dynamic.Core;
using Newtonsoft.Json;

namespace Calrara.Server.Controllers.V4
{
    public class VariableMessageSign : Equipment, IParameters
    {
        /// <summary>
        /// The list starts empty so IParameters users can add to it directly; the public setter can
        /// still replace it.
        /// </summary>
        public VariableMessageSign()
        {
            Parameters = new List<EquipmentParameter>();
        }

        /// <summary>
        /// XmlArrayItem makes XmlSerializer write each list element as
        /// VariableMessageSignParameter.
        /// </summary>
        [XmlArrayItem("VariableMessageSignParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }

    public class VariableMessageSignLayoutDto
    {
        /// <summary>
        /// The arguments are stored as passed, so MULTIFonts refers to the caller's sequence rather
        /// than a copy. A lazy enumerable is evaluated again on each enumeration.
        /// </summary>
        public VariableMessageSignLayoutDto(string guid, string description, string multitemplate, IEnumerable<MultiFontDto> multifonts)
        {
            GUID = guid;
            Description = description;
            MULTITemplate = multitemplate;
            MULTIFonts = multifonts;
        }

        public string GUID { get; }

        public string Description { get; }

        public string MULTITemplate { get; }
        public IEnumerable<MultiFontDto>  MULTIFonts { get; }
    }

    public class VariableMessageSignLayoutImageDto
    {
        public VariableMessageSignLayoutImageDto(string imageName, string base64)
        {
            ImageName = imageName;
            Base64 = base64;
        }

        public string ImageName { get; }

        public string Base64 { get; }
    }

    public class VariableMessageSignLayoutImagesDto
    {
        /// <summary>
        /// With the constructor private, the only instances come from Success or Fail. Fail always
        /// leaves Images null, while Success stores whatever it is given.
        /// </summary>
        private VariableMessageSignLayoutImagesDto(bool isSuccess, IEnumerable<VariableMessageSignLayoutImageDto> images)
        {
            IsSuccess = isSuccess;
            Images = images;
        }

        public bool IsSuccess { get; }

        public IEnumerable<VariableMessageSignLayoutImageDto> Images { get; }

        public static VariableMessageSignLayoutImagesDto Success(IEnumerable<VariableMessageSignLayoutImageDto> items)
        {
            return new VariableMessageSignLayoutImagesDto(true, items);
        }

        public static VariableMessageSignLayoutImagesDto Fail()
        {
            return new VariableMessageSignLayoutImagesDto(false, null);
        }
    }

    public class VariableMessageSignLayoutsDto
    {
        /// <summary>
        /// This uses the same private-constructor pattern; a Fail result always has null Layouts.
        /// </summary>
        private VariableMessageSignLayoutsDto(bool isSuccess, IEnumerable<VariableMessageSignLayoutDto> layouts)
        {
            IsSuccess = isSuccess;
            Layouts = layouts;
        }

        public bool IsSuccess { get; }

        public IEnumerable<VariableMessageSignLayoutDto> Layouts { get; }

        public static VariableMessageSignLayoutsDto Success(IEnumerable<VariableMessageSignLayoutDto> items)
        {
            return new VariableMessageSignLayoutsDto(true, items);
        }

        public static VariableMessageSignLayoutsDto Fail()
        {
            return new VariableMessageSignLayoutsDto(false, null);
        }
    }

    public class VariableMessageSignsDto
    {
        /// <summary>
        /// Same pattern; Fail leaves VariableMesssageSigns null. The property name is kept exactly
        /// as spelled.
        /// </summary>
        private VariableMessageSignsDto(bool isSuccess, VariableMessageSignContainer variableMesssageSigns)
        {
            IsSuccess = isSuccess;
            VariableMesssageSigns = variableMesssageSigns;
        }
        public static VariableMessageSignsDto Success(VariableMessageSignContainer items)
        {
            return new VariableMessageSignsDto(true, items);
        }

        public static VariableMessageSignsDto Fail()
        {
            return new VariableMessageSignsDto(false, null);
        }

        public bool IsSuccess { get; }

        public VariableMessageSignContainer VariableMesssageSigns { get; }
    }

    /// <summary>
    /// A mutable record with an implicit parameterless constructor, so it can be filled property by
    /// property, for example from a queue detail row.
    /// </summary>
    public class VuQueueDetailsDto
    {
        public Int64 DetailId { get; set; }

        public Int64 UiQueueId { get; set; }

        public Int32 ModuleId { get; set; }

        public Int32 VirtualUnitId { get; set; }

        public string Message { get; set; }

        public string LayoutRows { get; set; }

        public string IconRows { get; set; }

        public string SymbolRows { get; set; }

        public string FontDimRows { get; set; }

        public Int16 FontSize { get; set; }

        public Int32 EffectType { get; set; }

        public Int32 OrderNumber { get; set; }

        public Int32 PageIndex { get; set; }

        public Int32 PageNumber { get; set; }

        public Int32 TimeInterval { get; set; }

        public Int32 LayoutId { get; set; }

        public string MessageMulti { get; set; }
    }

    /// <summary>
    /// Offers the same two status actions as CamerasController. Both are named "status" and differ
    /// only in the guid parameter.
    /// </summary>
    public class TrafficLightControllersController : ApiController
    {
        private OmniaWebAPIService _service;

        public TrafficLightControllersController(OmniaWebAPIService service)
        {
            _service = service;
        }

        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [ActionName("status")]
        [HttpGet]
        public List<OmniaServer.DataLayer.V4.Status.Status> Status(string token)
        {
            // Returns one V4 Status per traffic light controller, each produced by Common's ToV4.
            return Common.GetStatus("trafficlightcontroller");
        }

        [SwaggerOperation(Tags = new[] { "TrafficLightControllers"})]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [ActionName("status")]
        [HttpGet]
        public OmniaServer.DataLayer.V4.Status.Status GetDeviceStatus(Guid guid, string token)
        {
            // An empty GUID, or a GetEquipmentID result of -1, reaches the 404 below.
            if (Guid.Empty != guid)
            {
                int equipmentId = Common.GetEquipmentID(guid, "trafficlightcontroller");

                if (equipmentId != -1)
                    return Common.GetStatus(equipmentId, "trafficlightcontroller");
            }

            // The thrown response is what the client receives; the action returns nothing in this
            // case.
            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }
    }
}
