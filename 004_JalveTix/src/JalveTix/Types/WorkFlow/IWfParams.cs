using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace JalveTix.Types.WorkFlow
{
    public interface IWfParams
    {
        /// <summary>
        /// Contienen los parametros en un diccionario clave-valor, pensado para parametros text -> value
        /// </summary>
        Dictionary<string, string> Params { get; set; }
    }

    public static class IWfParamsExtension
    {
        /// <summary>
        /// Esta función busca en el diccionario y devuelve el valor con la clave en cuestion
        /// si no lo encuentra lanza una excepcion
        /// </summary>
        /// <param name="key">Clave a buscar en el diccionario</param>
        /// <returns>Devuelve el valor encontrado</returns>
        public static T GetParam<T>(this IWfParams WfParams, string key)
        {
            Dictionary<string, string> dic = WfParams.Params;
            // A missing key throws KeyNotFoundException; a null Params throws
            // NullReferenceException.
            if (!dic.ContainsKey(key))
                throw new KeyNotFoundException("Param Not found "+key);

            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
            if (converter == null)
                throw new Exception("No type converter");

            // Values are kept as text, so every read converts through the TypeConverter for T.
            // Text it rejects throws here before conversion.
            if (!converter.IsValid(dic[key]))
                throw new Exception("Invalid value "+dic[key]+"for converter");

            return (T)converter.ConvertFromString(dic[key]);
        }

        /// <summary>
        /// Esta función busca en el WfParams el parametro evita las excepciones y si no lo
        /// encuentra o hay algún error de conversion devuelve el valor pasado por parametro
        /// </summary>
        public static T GetParamOrDefault<T>(this IWfParams WfParams, string key, T defaultValue)
        {
            try
            {
                // Any failure, including a missing key, bad text or a null Params, returns
                // defaultValue.
                return WfParams.GetParam<T>(key);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Esta función introduce el valor en el WfParams, como el diccionario es clave-valor
        /// si ya existe la clave sustituye el valor, sino lo añade.
        /// </summary>
        public static void SetParam<T>(this IWfParams WfParams, string key, T Value)
        {
            //comprueba si ya existe la clave con el valor y lo sustituye, si no la añade
            string sValue = Value == null ? "" : Value.ToString();

            // Null is stored as an empty string; other values go through ToString. For example, a
            // 90-minute TimeSpan becomes "01:30:00", which GetParam<TimeSpan> reads back.
            Dictionary<string, string> dic = WfParams.Params;
            // An existing key is overwritten rather than added a second time.
            if (dic.ContainsKey(key))
                dic[key] = sValue;
            else
                dic.Add(key, sValue);
        }
    }
}
