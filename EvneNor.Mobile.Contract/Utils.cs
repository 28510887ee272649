/*
 * Helpers and small types: an enum member's Description text as its label, great-circle distance
 * between two coordinates, minutes-of-day conversion and formatting, and decoding of Google's
 * encoded polyline format. The L3 label method and PELVANIA's kilometre distance only forward to
 * PELVANIA.EnumUtils and to L3's metre distance, so each rule is written once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace L3
{
    public static class EnumExtensions
    {
        public static string GetEnumLabel(this Enum value) => PELVANIA.EnumUtils.GetEnumLabel(value);
    }
}

namespace L3.Exceptions
{
    public class BusinessException : Exception
    {
        public BusinessException(string message) : base(message)
        {
        }

        public BusinessException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

namespace L3.Utils
{
    public static class GeoUtils
    {
        private const double RaioTerraMetros = 6371000;

        public static double ObterDistanciaMetros(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            // Uses the haversine formula on a sphere of mean radius 6371 km, with degrees
            // converted to radians; one degree of latitude at equal longitude gives 6371000 ×
            // π/180 ≈ 111195 m.
            double Radianos(double graus) => graus * Math.PI / 180;
            var dLat = Radianos(latitude2 - latitude1);
            var dLon = Radianos(longitude2 - longitude1);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                    Math.Cos(Radianos(latitude1)) * Math.Cos(Radianos(latitude2)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return RaioTerraMetros * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }
    }
}

namespace PELVANIA
{
    public static class EnumUtils
    {
        public static string GetEnumLabel(Enum value)
        {
            // A flag combination or an undefined number formats as text such as "3" that names no
            // field, so GetField gives null and the ToString text is returned.
            var field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }
    }
}

namespace PELVANIA.Utils
{
    public static class GeoUtils
    {
        public static double ObterDistanciaKm(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            return L3.Utils.GeoUtils.ObterDistanciaMetros(latitude1, longitude1, latitude2, longitude2) / 1000;
        }
    }
}

namespace EvneNor.Utils
{
    public static class TempoUtils
    {
        public static int ObterMinutosDia(DateTime dataHora) => dataHora.Hour * 60 + dataHora.Minute;

        /// <summary>
        /// Integer division and remainder give two digits each, so 545 gives "09:05", and null
        /// gives null.
        /// </summary>
        public static string FormatarMinutosDia(this int? minutos) => minutos.HasValue ? $"{minutos / 60:00}:{minutos % 60:00}" : null;
    }

    public class CoordinateEntity
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public static class GooglePolylineEncoding
    {
        public static IEnumerable<CoordinateEntity> Decode(string polyline)
        {
            int indice = 0, latitude = 0, longitude = 0;
            while (indice < polyline.Length)
            {
                // Each point is stored as an offset from the previous one, so the running sums
                // give absolute values, which are divided by 10^5 to get degrees.
                latitude += LerValor(polyline, ref indice);
                longitude += LerValor(polyline, ref indice);
                yield return new CoordinateEntity { Latitude = latitude / 1e5, Longitude = longitude / 1e5 };
            }
        }

        private static int LerValor(string polyline, ref int indice)
        {
            int resultado = 0, deslocamento = 0, b;
            do
            {
                b = polyline[indice++] - 63;
                resultado |= (b & 0x1f) << deslocamento;
                deslocamento += 5;
            } while (b >= 0x20);
            // Each character minus 63 holds five bits, and a set 0x20 bit means another character
            // follows; a set lowest bit in the result marks a negative value stored inverted.
            return (resultado & 1) != 0 ? ~(resultado >> 1) : resultado >> 1;
        }
    }
}
