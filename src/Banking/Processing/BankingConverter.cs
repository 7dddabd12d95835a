/*
 * Provides the shared base for converters between the banking model (IBankingData with an account,
 * a fetch and a turnover list) and typed message objects. Its public entry points and per-part
 * hooks only throw. Derived converters declare typed versions that either hide these or sit beside
 * them, so the method that runs depends on the static types at the call site. The protected
 * helpers turn dates into text and back, and clean up text read from messages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing
{
    internal class BankingConverter
    {
        /// <summary>
        /// Reached only through a reference or an argument typed as this base class; like every
        /// hook in this region, it throws ArgumentException.
        /// </summary>
        public virtual IBankingData Deserialize(object turnovers)
        {
            throw new System.ArgumentException("Zugriff auf virtuale methode <Deserialize>");
        }

        public virtual object Serialize(IBankingData data)
        {
            throw new System.ArgumentException("Zugriff auf virtuale Methode <Serialize>");
        }

        #region Methoden

        protected virtual BankingAccount DeserializeAccount(object account)
        {
            throw new System.ArgumentException("Zugriff auf virtuale Methode <DeserializeAccount>");
        }

        protected virtual BankingFetch DeserializeFetch(object fetch)
        {
            throw new System.ArgumentException("Zugriff auf virtuale Methode <DeserializeFetch>");
        }

        protected virtual BankingTurnover DeserializeTurnover(object turnover)
        {
            throw new System.ArgumentException("Zugriff auf virtuale Methode <DeserializeTurnover>");
        }

        protected virtual object SerializeAccount(IBankingAccount konto)
        {
            throw new System.ArgumentException("Zugriff auf virtuale Methode <SerializeAccount>");
        }

        protected virtual object SerializeFetch(IBankingFetch info)
        {
            throw new System.ArgumentException("Zugriff auf virtuale Methode <SerializeFetch>");
        }

        protected virtual object SerializeTurnover(IBankingTurnover umsatz)
        {
            throw new System.ArgumentException("Zugriff auf virtuale Methode <SerializeTurnover>");
        }

        /// <summary>
        /// Null or blank text gives default(DateTime) instead of an error. Otherwise the "[UTC]"
        /// suffix written by DateToString is cut off and Convert.ToDateTime parses the rest with
        /// the current culture. That call turns a trailing Z into local time and throws
        /// FormatException on text it cannot read.
        /// </summary>
        protected virtual DateTime StringToDate(string s)
        {
            DateTime result = new DateTime();
            if (s != null && !String.IsNullOrEmpty(s.Trim()))
            {
                result = Convert.ToDateTime(s.Replace("[UTC]", "").Trim());
            }
            return result;
        }

        /// <summary>
        /// ToUniversalTime treats an Unspecified value as local time, and only whole seconds are
        /// written. For example, a local 10:00:30.5 at offset +01:00 gets the time part
        /// T09:00:30Z[UTC].
        /// </summary>
        protected virtual string DateToString(DateTime date)
        {
            string result = string.Empty;
            result = date.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "[UTC]";
            return result;
        }

        /// <summary>
        /// Returns the empty string for a null or empty value, or for any value containing "null"
        /// (for example "xnullx"); otherwise it returns the value unchanged.
        /// </summary>
        protected virtual string Empty(string value)
        {
            String result = String.Empty;
            if (!String.IsNullOrEmpty(value) && !value.Contains("null"))
            {
                result = value;
            }
            return result;
        }

        protected virtual string Encode(string value)
        {
            if (!String.IsNullOrEmpty(value) && !value.Contains("null"))
            {
                value = System.Text.RegularExpressions.Regex.Replace(value, @"[\u0080]", String.Empty);
                // A surrogate pair comes back from the conversion below as one '?', so it is
                // replaced first to keep the recorded positions.
                value = System.Text.RegularExpressions.Regex.Replace(value, @"[\uD800-\uDBFF][\uDC00-\uDFFF]", "?");
                // Each pair names a character to find and the character that is written at each of
                // its positions after the conversion.
                List<Tuple<char, char>> tupleList = new List<Tuple<char, char>>();

                tupleList.Add(new Tuple<char, char>('�', 'ü'));

                List<Tuple<int, char>> idxCharList = new List<Tuple<int, char>>();

                foreach (Tuple<char, char> t in tupleList)
                {
                    int idx = value.IndexOf(t.Item1, 0);
                    while (idx >= 0)
                    {
                        idxCharList.Add(new Tuple<int, char>(idx, t.Item2));
                        idx = value.IndexOf(t.Item1, idx + 1);
                    }
                }
                Encoding u8 = Encoding.UTF8;
                Encoding la = Encoding.GetEncoding("ISO-8859-1");
                byte[] bytearr = u8.GetBytes(value);
                // Characters outside ISO-8859-1 become '?', one byte each, so chararr has the same
                // length as value and the recorded indexes still fit.
                byte[] bytearr1 = Encoding.Convert(u8, la, bytearr);
                char[] chararr = new char[la.GetCharCount(bytearr1, 0, bytearr1.Length)];
                la.GetChars(bytearr1, 0, bytearr1.Length, chararr, 0);
                foreach (Tuple<int, char> t in idxCharList)
                {
                    chararr[t.Item1] = t.Item2;
                }
                return new string(chararr);
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
