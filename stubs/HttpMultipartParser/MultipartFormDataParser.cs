// Stand-in for the HttpMultipartParser package, which no registry here serves. It reads a
// multipart/form-data body and offers only the members the service calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace HttpMultipartParser
{
    public class ParameterPart
    {
        public string Name { get; set; }
        public string Data { get; set; }
    }

    public class FilePart
    {
        public string Name { get; set; }
        public string FileName { get; set; }
        public string ContentType { get; set; }
        public Stream Data { get; set; }
    }

    /// <summary>
    /// Reads the whole body at construction: the boundary is the body's first line, each part's
    /// headers give its field name and, for a file, its file name and content type.
    /// </summary>
    public class MultipartFormDataParser
    {
        public List<ParameterPart> Parameters { get; } = new List<ParameterPart>();
        public List<FilePart> Files { get; } = new List<FilePart>();

        public MultipartFormDataParser(Stream Body)
        {
            MemoryStream _Buffer = new MemoryStream();
            Body.CopyTo(_Buffer);
            byte[] _Bytes = _Buffer.ToArray();
            // This stub recognises only CRLF line breaks, so a body whose lines end in a bare LF
            // throws here; HttpMultipartParser also accepts LF.
            int _LineEnd = IndexOf(_Bytes, Encoding.ASCII.GetBytes("\r\n"), 0);
            if (_LineEnd < 0)
            {
                throw new InvalidDataException("No multipart boundary found.");
            }
            byte[] _Boundary = Encoding.ASCII.GetBytes("\r\n" + Encoding.ASCII.GetString(_Bytes, 0, _LineEnd));
            int _Start = _LineEnd + 2;
            while (true)
            {
                int _End = IndexOf(_Bytes, _Boundary, _Start);
                if (_End < 0)
                {
                    break;
                }
                ReadPart(_Bytes, _Start, _End);
                _Start = _End + _Boundary.Length;
                if (_Start + 1 < _Bytes.Length && _Bytes[_Start] == '-' && _Bytes[_Start + 1] == '-')
                {
                    break;
                }
                _Start += 2;
            }
        }

        /// <summary>
        /// The text of the first field with this name, or null when the body has none.
        /// </summary>
        public string GetParameterValue(string Name)
        {
            return Parameters.FirstOrDefault(p => p.Name == Name)?.Data;
        }

        private void ReadPart(byte[] Bytes, int Start, int End)
        {
            int _HeaderEnd = IndexOf(Bytes, Encoding.ASCII.GetBytes("\r\n\r\n"), Start);
            if (_HeaderEnd < 0 || _HeaderEnd > End)
            {
                return;
            }
            string _Name = null, _FileName = null, _ContentType = null;
            foreach (string _Line in Encoding.UTF8.GetString(Bytes, Start, _HeaderEnd - Start).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int _Colon = _Line.IndexOf(':');
                if (_Colon < 0)
                {
                    continue;
                }
                string _Key = _Line.Substring(0, _Colon).Trim();
                string _Value = _Line.Substring(_Colon + 1).Trim();
                if (_Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                {
                    _ContentType = _Value;
                }
                else if (_Key.Equals("Content-Disposition", StringComparison.OrdinalIgnoreCase))
                {
                    _Name = HeaderValue(_Value, "name");
                    _FileName = HeaderValue(_Value, "filename");
                }
            }
            int _DataStart = _HeaderEnd + 4;
            if (_FileName == null)
            {
                Parameters.Add(new ParameterPart { Name = _Name, Data = Encoding.UTF8.GetString(Bytes, _DataStart, End - _DataStart) });
            }
            else
            {
                Files.Add(new FilePart { Name = _Name, FileName = _FileName, ContentType = _ContentType ?? "text/plain", Data = new MemoryStream(Bytes, _DataStart, End - _DataStart, false) });
            }
        }

        private static string HeaderValue(string Header, string Key)
        {
            foreach (string _Piece in Header.Split(';'))
            {
                string _Trimmed = _Piece.Trim();
                if (_Trimmed.StartsWith(Key + "=", StringComparison.OrdinalIgnoreCase))
                {
                    return _Trimmed.Substring(Key.Length + 1).Trim('"');
                }
            }
            return null;
        }

        private static int IndexOf(byte[] Bytes, byte[] Pattern, int From)
        {
            for (int i = From; i <= Bytes.Length - Pattern.Length; i++)
            {
                int j = 0;
                while (j < Pattern.Length && Bytes[i + j] == Pattern[j])
                {
                    j++;
                }
                if (j == Pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
