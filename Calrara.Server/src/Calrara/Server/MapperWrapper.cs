/*
 * Builds one AutoMapper Mapper for the whole process the first time Instance is read. The default
 * Lazy mode runs the private constructor only once, even when threads race on first access. The
 * configuration maps rows from ADO.NET data readers or records onto DTOs.
 */
using System;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Filters;
using System.Web.Http.Results;
using AutoMapper;
using AutoMapper.Data;
using System.Data;
using Calrara.Server.Controllers.V4;

namespace Calrara.Server
{
    public sealed class MapperWrapper
    {
        private static readonly Lazy<MapperWrapper> lazy=
            new Lazy<MapperWrapper>(() => new MapperWrapper());

        public static MapperWrapper Instance { get { return lazy.Value; } }

        public Mapper Mapper { get; }

        private MapperWrapper()
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.AddDataReaderMapping();

                cfg.CreateMap<IDataRecord, PriorityRequestDto>();
                cfg.CreateMap<IDataRecord, PriorityPerformanceDto>();
                cfg.CreateMap<IDataReader, LayoutImageEditDto>();
                cfg.CreateMap<IDataReader, PanelModulesDto>();
                cfg.CreateMap<IDataReader, VuQueueDetailsDto>();
                cfg.CreateMap<IDataReader, Managers.Dto.EventsDto>();
                // RequestType is "Operator" when RequestTypeID is -1 and "Vehicle" for any other
                // value. The cast to int throws at mapping time if the column holds DBNull.
                // RequestTypeDetails is read from the "Details" column.
                cfg.CreateMap<IDataReader, EmergencyReportRowDto>()
                .ForMember(c=>c.RequestTypeDetails, o=>o.MapFrom(r=>r["Details"]))
                .ForMember(c => c.RequestType, o => o.MapFrom(r => (int)r["RequestTypeID"]==-1?"Operator":"Vehicle"));
            });

            Mapper = new Mapper(config);
        }
    }
}
