/*
 * Parses command-line switches into a mode, an archive name, a working directory, a regex filter
 * and flags, then either unpacks an archive into the working directory or packs that directory
 * into a new archive through RalriTec. Extraction uses the static RalriTec calls and packing uses
 * an instance. With /o, console output goes into an in-memory UTF-8 buffer for the whole run, and
 * that buffer is written to the log file only after the chosen operation finishes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace RalriTec
{
    class Program
    {
        static void Main(string[] args)
        {
            Process thisProc = Process.GetCurrentProcess();			
            Console.WriteLine("RalriTec program.");
            Console.WriteLine("Version {0}", thisProc.MainModule.FileVersionInfo.FileVersion);
            // 자동압축풀림 파일을 만듦.
            bool AddOnSelfExtractor = false;


            string zipFileName;
            string workingDirectory = Directory.GetCurrentDirectory();
            string sLogFile = null;
            // The default archive name is the last segment of the process's current directory, so
            // C:\Work\proj gives proj. It is taken before parsing, so /d does not change it.
            zipFileName = workingDirectory.Substring(workingDirectory.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            string filter = ".*";

            bool extractOption = false; // 기본은 compress
            bool YesToAll = false;
            int wIndex = 0;
            // Switches are lower-cased before comparison, so /E and /e are the same. A switch with
            // a value moves wIndex onto that value, and the wIndex++ at the bottom then steps past
            // it. Unrecognised arguments are ignored.
            while (wIndex < args.Length)
            {
                string argv = args[wIndex].ToLower();
                if (string.Equals("/n", argv))
                {
                    zipFileName = args[++wIndex];
                }
                else if (string.Equals("/d", argv))
                {
                    // A missing value and a directory that does not exist both surface as the
                    // outer exception, with the original kept as its inner exception, so the run
                    // stops before any work.
                    try
                    {
                        workingDirectory = args[++wIndex];
                        if (!Directory.Exists(workingDirectory))
                        {
                            throw new Exception(string.Format("'{0}'은 존재하지 않는 디렉토리 입니다.", workingDirectory));
                        }
                    }
                    catch (Exception err)
                    {
                        throw new Exception("WorkingDirectory를 잘못 입력 하셨습니다.", err);
                    }
                }
                else if (string.Equals("/f", argv))
                {
                    // If /f is the last argument, reading its value fails and the filter falls
                    // back to .*, which matches every file.
                    try
                    {
                        filter = args[++wIndex];
                    }
                    catch
                    {
                        filter = ".*";
                    }                    
                }
                else if (string.Equals("/o", argv))
                {
                    sLogFile = args[++wIndex];
                }
                else if (string.Equals("/self", argv))
                {
                    AddOnSelfExtractor = true;
                }
                else if (string.Equals("/e", argv))
                {
                    extractOption = true;
                }
                else if (string.Equals("/y", argv))
                {
                    YesToAll = true;
                }
                else if (string.Equals("/?", argv))
                {
                    usage();
                    return;
                }
                wIndex++;
            }            

            // This check comes after the loop. A run with no arguments shows usage, but any
            // argument at all, even an unrecognised one, goes on to compression with the defaults.
            if (args.Length <= 0)
            {
                usage();
                return;
            }

            using (MemoryStream msLog = new MemoryStream())
            {
                TextWriter consoleTW = null ;
                // Console.Out is swapped only when /o is given. From here every Console.Write,
                // including RalriTec's overwrite prompts, lands in msLog rather than on screen,
                // while keys are still read from the console.
                if (!string.IsNullOrEmpty(sLogFile))
                {                    
                    consoleTW = new StreamWriter(msLog, Encoding.UTF8);
                    Console.SetOut(consoleTW);
                }                

                if (extractOption)
                {
                    Console.WriteLine("zipFileName : {0}\r\nworkingDirectory : {1}\r\nfilter : {2}",
                        zipFileName, workingDirectory, filter);

                    // 파일 압축을 풀어줌.
                    Console.WriteLine(string.Format("압축 풀기 시작:{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                    // In extract mode the archive name is used as given, with no extension added.
                    // It is resolved against the process's current directory, not the /d
                    // directory.
                    if (File.Exists(zipFileName))
                    {
                        RalriTec.ExtractFromCompressorFile(zipFileName, workingDirectory, YesToAll);
                    }
                    else
                    {
                        Console.WriteLine("'{0}' 파일을 찾을 수 없습니다.", zipFileName);
                    }
                    
                    Console.WriteLine(string.Format("압축 풀기 완료:{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                }
                else
                {
                    // An extension is appended only when it is missing, compared
                    // case-insensitively. For example, /n pack gives pack.jtz, or pack.exe with
                    // /self, while pack.EXE is kept unchanged.
                    if (AddOnSelfExtractor)
                    {
                        if (!zipFileName.EndsWith(".exe", StringComparison.CurrentCultureIgnoreCase))
                            zipFileName += ".exe";
                    }
                    else
                    {
                        if (!zipFileName.EndsWith(".jtz", StringComparison.CurrentCultureIgnoreCase))
                            zipFileName += ".jtz";
                    }
                    Console.WriteLine("zipFileName : {0}\r\nworkingDirectory : {1}\r\nfilter : {2}",
                        zipFileName, workingDirectory, filter);

                    Console.WriteLine(string.Format("파일 압축 시작:{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                    RalriTec ralriTec = new RalriTec();
                    // The root relative path is the separator itself, so every stored path starts
                    // with it, such as \bin\, and extraction appends it directly to the target
                    // directory. The XML listing is named after the archive plus .files.xml.
                    ralriTec.CompressDirectory(zipFileName, workingDirectory, Path.DirectorySeparatorChar.ToString(), filter, AddOnSelfExtractor, zipFileName + ".files.xml");
                    Console.WriteLine(string.Format("파일 압축 완료:{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                    Console.WriteLine(string.Format("파일 압축 완료 :{0}", zipFileName));
                }

                // Closing the writer flushes its buffered text into msLog. MemoryStream.ToArray
                // still works after the stream is closed, so the log bytes can be taken
                // afterwards.
                if (consoleTW != null)
                {
                    consoleTW.Close();
                    consoleTW.Dispose();
                    consoleTW = null;

                    File.WriteAllBytes(sLogFile, msLog.ToArray());
                    msLog.Close();

                    StreamWriter sw = new StreamWriter(Console.OpenStandardOutput());
                    try
                    {
                        sw.AutoFlush = true;
                        Console.SetOut(sw);
                    }
                    finally
                    {
                        if (sw != null)
                            sw.Dispose();
                    }
                }
            }
            
        }

        /// <summary>
        /// Reads single key presses until y, Y, n or N arrives. Returns false only when the file
        /// exists and the answer is n or N, and true otherwise.
        /// </summary>
        static bool AreYouCreate(string fileName)
        {
            // 중앙저장소 만들 때
            if (File.Exists(fileName))
            {
                char YnAns = 'n';
                while(true)
                {
                    Console.Write("{0} 파일이 존재 합니다. 덮어 쓰시겠습니까? (y or n) : ", fileName);
                    YnAns = Console.ReadKey().KeyChar;
                    Console.WriteLine();
                    if ('y' == YnAns || 'Y' == YnAns || 'n' == YnAns || 'N' == YnAns)
                        break;
                }
                if ('n' == YnAns || 'N' == YnAns)
                {
                    Console.WriteLine("취소 되었습니다.");
                    return false;
                }
            }
            return true;
        }

        // 압축, 압축 풀기를 위한 명령행 옵션
        static void usage()
        {
            Console.WriteLine("RalriTec /n [filename | filename.exe] /d C:\\Temp /f \\.dll$ /log xxx.log /self");
            Console.WriteLine("/? : 도움말 보기.");
            Console.WriteLine("/n [파일이름] : 생성되는 자동압축풀림 파일명을 지정한다.");
            Console.WriteLine("/d [작업디렉토리 이름] : 압축할 파일들이(압축을 풀 수) 있는 디렉토리를 지정한다. ");
            Console.WriteLine("/f [파일 검색 필터(정규식)] : 파일 검색에 사용할 정규식을 지정한다.");
            Console.WriteLine("/o [로그 파일 이름] : 로그 파일 이름을 지정한다.");
            Console.WriteLine("/self : 자동압축 풀림 EXE로 생성. 실행위치에 RalriTecSelf.exe 반드시 존재해야 한다.");
            Console.WriteLine("/e : 압축파일 풀기. 예)RalriTec /n aaa.ipp /d c:\\Temp /e");
            Console.WriteLine("/y : 압축파일 풀 때 묻지 않고 파일 덮어 쓰기. 예)RalriTec /n aaa.ipp /d c:\\Temp /e /y");
        }
    }
}
