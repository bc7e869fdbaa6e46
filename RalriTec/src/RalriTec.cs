/*
 * Packs a directory tree into a gzip-compressed stream of file records and unpacks such streams
 * back to disk, optionally putting a stub executable in front of the output. Each record is a
 * length-prefixed name, a length-prefixed relative path, an Int32 byte count and the bytes. The
 * recursive CompressDirectory writes records in that order and ExtractFromMemoryStream reads them
 * back in the same order, so the two must change together. The public CompressDirectory frames its
 * output as stub, then payload, then two Int32 values: the stub length and the payload length.
 * SelfExtractFromFileName uses that trailer to find the payload.
 */
using System;
using System.IO;
using System.Xml;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

namespace RalriTec
{
    /// <summary>
    /// 자동압축 풀림이 가능한 파일 포멧 만들기
    /// 1. 자동풀림 실행바이너리 파일을 읽어들인다.
    /// 2. 압축 될 내용을 읽어들인다.
    /// 3. 1번 내용 뒤에 2번의 압축된 내용을 붙인다.
    /// 4. 그 뒤에 자동풀림 실행바이너리의 길이(4바이트)를 붙인다.
    /// 5. 최종적으로 압축된 파일의 마지막 4바이트는 압축된 내용의 길이가 된다.
    /// </summary>
    public class RalriTec
    {
        #region Constant
        // 자동압축풀림 (자가추출) 접미어
        private readonly string SELF_EXTRACTOR_FILE_NAME = "RalriTecSelf.exe";
        #endregion        
		
        public RalriTec()
        {
		}

        // 자동 압축 풀림 파일을 직접 생성하거나
        // 중앙 저장소를 만들어야 한다.
        public static void ExtractFromCompressorFile(string zipFile, string extractBaseDirectory, bool overwriteFile)
        {
            byte[] byt = null;
            // The whole file is read into memory and handed to Decompress from its first byte. No
            // stub is skipped and no trailer is read here.
            using (MemoryStream msContent = new MemoryStream(byt = File.ReadAllBytes(zipFile)))
            {
                using (MemoryStream msDecom = Decompress(msContent))
                {
                    Console.WriteLine("Compressed size: {0:#,0}byte, Decompressed size: {1:#,0}byte", msContent.Length, msDecom.Length);
                    ExtractFromMemoryStream(msDecom, extractBaseDirectory, overwriteFile);
                }
                msContent.Close();
            }
        }

        /// <summary>
        /// Reads records until PeekChar reports the end of the stream. Any exception, including one
        /// from a malformed record, is printed and ends the loop, so files already written stay on
        /// disk and later ones are skipped.
        /// </summary>
        private static void ExtractFromMemoryStream(MemoryStream msContent, string extractBaseDirectory, bool overwriteFile)
        {
            string sDirPath, sFileName, sRelativePath;
            int intFileSize;
            byte[] buff;

            BinaryReader br = null;
            try
            {
                br = new BinaryReader(msContent);
                while (br.PeekChar() != -1)
                {
                    sFileName = br.ReadString();
                    sRelativePath = br.ReadString();
                    intFileSize = br.ReadInt32();
                    buff = br.ReadBytes(intFileSize);

                    // The stored path begins with a separator, so C:\Temp plus \bin\ gives
                    // C:\Temp\bin\. Both the directory and the full file path are checked; a
                    // relative path of \..\x\ resolves to C:\x\, and that record is skipped.
                    sDirPath = extractBaseDirectory + sRelativePath;
                    if (!IsUnderDirectory(sDirPath, extractBaseDirectory) ||
                        !IsUnderDirectory(sDirPath + sFileName, extractBaseDirectory))
                    {
                        Console.WriteLine("'{0}' 파일은 압축 풀기 위치 밖을 가리키므로 건너뜁니다.", sRelativePath + sFileName);
                        continue;
                    }
                    if (!Directory.Exists(sDirPath))
                        Directory.CreateDirectory(sDirPath);

                    sDirPath = sDirPath + sFileName;
                    // With overwriteFile set, existing files are replaced without asking.
                    // Otherwise the user is asked for each file, any answer but y or n repeats the
                    // question, and n skips only this file.
                    if (!overwriteFile && File.Exists(sDirPath))
                    {
                        string str;
                        while (true)
                        {
                            Console.Write("'{0}'을 덮어 쓰시겠습니까? (y/n):", sFileName);
                            str = Console.ReadLine().ToLower();
                            if ("y".Equals(str) || "n".Equals(str))
                                break;

                        }
                        if ("n".Equals(str))
                        {
                            Console.WriteLine("'{0}' 파일 복사는 취소 되었습니다. 크기({1:#,0}byte)", sDirPath, intFileSize);
                            continue;
                        }
                    }
                    File.WriteAllBytes(sDirPath, buff);
                    Console.WriteLine("'{0}' 파일이 복사 되었습니다. 크기({1:#,0}byte)", sDirPath, intFileSize);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.ToString());
            }
            finally
            {
                if (br != null)
                {
                    br.Close();
                    br = null;
                }
            }
        }

        /// <summary>
        /// GetFullPath resolves . and .. segments in both paths. The base gets a trailing separator
        /// so that a sibling such as C:\Temp2 does not count as being under C:\Temp. The prefix
        /// test ignores case.
        /// </summary>
        private static bool IsUnderDirectory(string path, string baseDirectory)
        {
            string fullBase = Path.GetFullPath(baseDirectory + Path.DirectorySeparatorChar);
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        // 자동풀림 파일명에서 압축 된 파일을 풀어준다.
        public static void SelfExtractFromFileName(string selfFileName, string extractBaseDirectory, bool overwriteFile)
        {
            byte[] byt = null;
            using (MemoryStream msSelfFile = new MemoryStream(byt = File.ReadAllBytes(selfFileName)))
            {
                int addBitSize = 8;

                // The trailer is read from the end of the file. For a 1000-byte stub and a
                // 500-byte payload the file is 1508 bytes: headerSize is 1000, zipSize is 500,
                // contentSize is 1508-1008 = 500, and the payload is bytes 1000 to 1499.
                int headerSize = BitConverter.ToInt32(byt, byt.Length - addBitSize);
                int zipSize = BitConverter.ToInt32(byt, byt.Length - 4);
                int contentSize = byt.Length - (headerSize + addBitSize);
                Console.WriteLine("headerSize: {0}, zipSize: {1}, contentSize: {2}", headerSize, zipSize, contentSize);
                // A zero stub length marks output built without /self, so a .jtz file is refused
                // here. A zero payload length means nothing was packed.
                if (headerSize > 0)
                {
                    if (zipSize > 0)
                    {
                        using (MemoryStream msCompress = new MemoryStream(byt, headerSize, zipSize))
                        {
                            using (MemoryStream msDecom = Decompress(msCompress))
                            {
                                Console.WriteLine("Compressed size: {0:#,0}byte, Decompressed size: {1:#,0}byte", msCompress.Length, msDecom.Length);
                                // 지정된 바이트 크기 만큼 읽직을 하여 파일로 생성한다.
                                ExtractFromMemoryStream(msDecom, extractBaseDirectory, overwriteFile);
                            }
                            msCompress.Close();
                        }
                    }
                    else
                    {
                        Console.WriteLine("압축 된 내용이 없습니다.");
                    }
                }
                else
                {
                    Console.WriteLine("자동 압축 풀림이 불가능 합니다.");
                }
            }
        }

        /// <summary>
        /// Inflates the gzip data into a new stream in 4096-byte reads until Read returns 0.
        /// leaveOpen keeps the caller's input stream open for the caller to close. The result is
        /// rewound to position 0 so reading starts at the first record.
        /// </summary>
        private static MemoryStream Decompress(MemoryStream msZip)
        {
            MemoryStream ms = new MemoryStream();
            int size = 4096;
            byte[] writeData = new byte[size];

            int readCnt;
            using (GZipStream gzStream = new GZipStream(msZip, CompressionMode.Decompress, true))
            {
                while (true)
                {
                    readCnt = gzStream.Read(writeData, 0, size);
                    if (readCnt != 0)
                    {
                        ms.Write(writeData, 0, readCnt);
                    }

                    if (readCnt == 0)
                    {
                        break;
                    }
                }
            }
            ms.Seek(0, SeekOrigin.Begin);
            return ms;
        }

        /// <summary>
        /// 압축된 퍼센트를 구한다.
        /// </summary>
        private int GetCompressionPercent(Int64 orgLen, Int64 zipLen)
        {
            double d100 = 100.0;
            // This is the saved share of the original size, truncated toward zero. An orgLen of
            // 1000 and a zipLen of 250 give 750/1000 = 0.75, which returns 75.
            double diveLength = (double)(orgLen - zipLen) / orgLen;
            double retVal = diveLength * d100;
            return (int)retVal;
        }

        /// <summary>
        /// The whole output is built in memory and written in one call, so a missing or unreadable
        /// stub returns before any file is created. The stub is looked up by its bare name,
        /// relative to the process's current directory.
        /// </summary>
        public void CompressDirectory(string zipFileName, string sourcePath, string relativePath, string filter, bool addOnSelfExtractor, string xmlFileName)
        {
            using (MemoryStream msZip = new MemoryStream())
            {
                int previous = 0;
                if (addOnSelfExtractor)
                {
                    if (!File.Exists(SELF_EXTRACTOR_FILE_NAME))
                    {
                        Console.WriteLine(string.Format("자동풀림 기능을 사용하려면 '{0}'이 필요합니다.\r\n담당개발자에게 문의 바랍니다.", SELF_EXTRACTOR_FILE_NAME));
                        return;
                    }

                    byte[] byt = null;
                    try
                    {
                        byt = File.ReadAllBytes(SELF_EXTRACTOR_FILE_NAME);
                        msZip.Write(byt, 0, byt.Length);
                        previous = byt.Length;
                    }
                    catch (Exception err)
                    {
                        Console.WriteLine(err.ToString());
                        return;
                    }
                }
                // The XML overload is used whenever a listing name is given, and Program always
                // passes one.
                int contentLen = 0;
                MemoryStream msContent = null;
                if (string.IsNullOrEmpty(xmlFileName))
                    msContent = CompressDirectory(sourcePath, relativePath, filter);
                else
                    msContent = CompressDirectory(sourcePath, relativePath, filter, xmlFileName);

                msZip.Write(msContent.ToArray(), 0, (int)msContent.Length);
                contentLen = (int)msContent.Length;

                msContent.Close();
                msContent.Dispose();
                msContent = null;

                // BinaryWriter writes both ints little-endian, stub length first, and previous
                // stays 0 when there is no stub. Closing the writer also closes msZip, but ToArray
                // still returns its bytes afterwards.
                BinaryWriter bw = new BinaryWriter(msZip);
                bw.Write(previous);
                bw.Write(contentLen);
                bw.Close();
                bw = null;

                File.WriteAllBytes(zipFileName, msZip.ToArray());
            }
        }

        /// <summary>
        /// Serialises the matching files into records, then gzips them. Disposing the GZipStream,
        /// not calling Flush, completes the gzip data, and leaveOpen keeps retStream usable
        /// afterwards. Errors are printed rather than thrown.
        /// </summary>
        private MemoryStream CompressDirectory(string sourcePath, string relativePath, string filter)
        {
            MemoryStream retStream = null;
            MemoryStream msIPP = null;
            BinaryWriter bw = null;
            try
            {
                msIPP = new MemoryStream();
                bw = new BinaryWriter(msIPP);

                XmlTextWriter writer = null;
                CompressDirectory(ref bw, sourcePath, relativePath, filter, ref writer);

                retStream = new MemoryStream();
                using (GZipStream gZipStream = new GZipStream(retStream, CompressionMode.Compress, true))
                {
                    gZipStream.Write(msIPP.ToArray(), 0, (int)msIPP.Length);
                    gZipStream.Flush();
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.ToString());
            }
            finally
            {
                if (bw != null)
                {
                    bw.Flush();
                    bw.Close();
                    bw = null;
                }
                if (msIPP != null)
                {
                    msIPP.Close();
                    msIPP.Dispose();
                    msIPP = null;
                }
            }
            return retStream;
        }

        /// <summary>
        /// Builds an indented UTF-8 XML listing alongside the records, with a files root and one
        /// file element per record. The finally block closes the writer, which flushes it into
        /// msXml, before the bytes go to xmlFileName. The listing is therefore written even when
        /// packing fails partway.
        /// </summary>
        private MemoryStream CompressDirectory(string sourcePath, string relativePath, string filter, string xmlFileName)
        {
            MemoryStream retStream = null;
            MemoryStream msIPP = null;
            BinaryWriter bw = null;
            try
            {
                msIPP = new MemoryStream();
                bw = new BinaryWriter(msIPP);

                MemoryStream msXml = null;
                XmlTextWriter writer = null;

                try
                {
                    msXml = new MemoryStream();
                    writer = new XmlTextWriter(msXml, Encoding.UTF8);
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument(true);
                    writer.WriteStartElement("files");

                    CompressDirectory(ref bw, sourcePath, relativePath, filter, ref writer);

                    retStream = new MemoryStream();
                    using (GZipStream gZipStream = new GZipStream(retStream, CompressionMode.Compress, true))
                    {
                        gZipStream.Write(msIPP.ToArray(), 0, (int)msIPP.Length);
                        gZipStream.Flush();
                    }

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                catch (Exception err)
                {
                    Console.WriteLine(err.ToString());
                }
                finally
                {
                    if (writer != null)
                    {
                        // Ends the document.
                        writer.Close();
                        writer = null;
                    }
                    if (msXml != null)
                    {
                        File.WriteAllBytes(xmlFileName, msXml.ToArray());

                        msXml.Close();
                        msXml.Dispose();
                        msXml = null;
                    }
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.ToString());
            }
            finally
            {
                if (bw != null)
                {
                    bw.Close();
                    bw = null;
                }
                if (msIPP != null)
                {
                    msIPP.Close();
                    msIPP = null;
                }
            }
            return retStream;
        }


        /// <summary>
        /// Directories are always descended and never stored, so a directory without matching files
        /// is not recreated on extraction. relativePath first gets a trailing separator: the root \
        /// stays \, and a subdirectory bin becomes \bin\.
        /// </summary>
        public static void CompressDirectory(ref BinaryWriter bw, string sourcePath, string relativePath, string filter, ref XmlTextWriter writer)
        {
            if (relativePath[relativePath.Length - 1] != Path.DirectorySeparatorChar)
                relativePath = relativePath + Path.DirectorySeparatorChar;
            foreach (string fileName in Directory.GetFileSystemEntries(sourcePath))
            {
                if (Directory.Exists(fileName))
                {
                    CompressDirectory(ref bw, fileName, relativePath + Path.GetFileName(fileName), filter, ref writer);
                }
                else
                {
                    // The regex is tested against the full path, not just the name, and ignores
                    // case. A filter of \.dll$ keeps only .dll files, while .* keeps everything.
                    if (Regex.IsMatch(fileName, filter, RegexOptions.IgnoreCase | RegexOptions.RightToLeft))
                    {
                        Console.WriteLine("추가 : " + relativePath + Path.GetFileName(fileName));

                        byte[] buff = File.ReadAllBytes(fileName);
                        FileInfo fi = new FileInfo(fileName);
                        // The field order must match ExtractFromMemoryStream: name, relative path,
                        // byte count, then bytes.
                        bw.Write(fi.Name);
                        bw.Write(relativePath);
                        bw.Write(buff.Length);
                        bw.Write(buff);
                        if (writer != null)
                        {
                            writer.WriteStartElement("file");
                            writer.WriteAttributeString("relativePath", relativePath);
                            writer.WriteAttributeString("fileName", fi.Name);
                            writer.WriteAttributeString("execOption", "0");
                            writer.WriteEndElement();
                        }
                    }
                    else
                    {
                        Console.WriteLine("ejected : " + relativePath + Path.GetFileName(fileName));
                    }
                }
            }
        }
    }
}
