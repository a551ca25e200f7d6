/*
 * Names the two data sources, Omnia as 0 and Mistic as 1.
 */
using System.Data.SqlClient;
using Calrara.Server.Models;
using System.Device.Location;

namespace Calrara.Server.Services
{
    public enum DataBase
    {
        Omnia = 0,
        Mistic = 1
    }
}
