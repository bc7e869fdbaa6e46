/*
 * Runs the packer and its self-extracting stub as separate mono processes in a temporary work
 * folder, then checks console output, the log, the listing XML and the extracted bytes. The work
 * folder is seeded with a short text file, a small binary file and a 20000-character file in a
 * subfolder. One test instead calls the library's compress and extract methods in process, to
 * build an archive whose entry climbs above the target and to capture what the extraction prints.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace RalriTec.Tests
{
    // RalriTec.exe, RalriTecSelf.exe 를 mono로 실제로 실행해 본다.
    public class RalriTecTests : IDisposable
    {
        /// <summary>
        /// The test output folder, where RalriTec.exe and RalriTecSelf.exe are expected to sit.
        /// </summary>
        readonly string bin = AppDomain.CurrentDomain.BaseDirectory;
        readonly string work = Path.Combine(Path.GetTempPath(), "ralri" + Guid.NewGuid().ToString("N"));

        public RalriTecTests()
        {
            // Creating src/sub also creates work and src, so one call sets up the whole tree.
            Directory.CreateDirectory(Path.Combine(work, "src", "sub"));
            File.WriteAllText(Path.Combine(work, "src", "a.txt"), "가나다 abc");
            File.WriteAllBytes(Path.Combine(work, "src", "lib.dll"), new byte[] { 0, 1, 2, 3 });
            File.WriteAllText(Path.Combine(work, "src", "sub", "한글.txt"), new string('x', 20000));
        }

        public void Dispose() { Directory.Delete(work, true); }

        /// <summary>
        /// Runs an exe from bin under mono in the work folder. stdin is fed the scripted answers.
        /// The exit code must equal expectExit, and the combined stdout and stderr text is the
        /// failure message and the return value.
        /// </summary>
        string Run(string exe, string args, string stdin = "", int expectExit = 0)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, exe) + "\" " + args)
            {
                WorkingDirectory = work, UseShellExecute = false, RedirectStandardOutput = true,
                RedirectStandardError = true, RedirectStandardInput = true, StandardOutputEncoding = Encoding.UTF8
            };
            using (var p = Process.Start(psi))
            {
                p.StandardInput.Write(stdin);
                // Closing stdin after the scripted answers means a prompt that reads further gets
                // end of input instead of waiting.
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                Assert.True(p.WaitForExit(60000));
                Assert.True(expectExit == p.ExitCode, output);
                return output;
            }
        }

        /// <summary>
        /// Builds a path under the work folder from its parts.
        /// </summary>
        string W(params string[] parts) { return Path.Combine(work, Path.Combine(parts)); }

        [Fact]
        public void PackWithFilterAndLog()
        {
            // /n names the archive, /d the source folder, /f a regular expression that keeps only
            // .txt files, and /o the log file. The per-file lines must go to run.log, not to the
            // console.
            string console = Run("RalriTec.exe", "/n pack /d src /f \\.txt$ /o run.log");
            Assert.DoesNotContain("추가", console);
            Assert.True(File.Exists(W("pack.jtz")));
            string xml = File.ReadAllText(W("pack.jtz.files.xml"));
            Assert.Contains("fileName=\"a.txt\"", xml);
            Assert.Contains("fileName=\"한글.txt\"", xml);
            // The listing XML next to the archive names both .txt files. lib.dll must be absent
            // because the filter rejected it.
            Assert.DoesNotContain("lib.dll", xml);
            string log = File.ReadAllText(W("run.log"));
            Assert.Contains("ejected", log);
            Assert.Contains("파일 압축 완료 :pack.jtz", log);
        }

        [Fact]
        public void HelpWithQuestionMarkOrNoArguments()
        {
            Assert.Contains("/self :", Run("RalriTec.exe", "/?"));
            // Both /? and an empty argument list print the help text.
            Assert.Contains("/e : 압축파일 풀기", Run("RalriTec.exe", ""));
        }

        [Fact]
        public void ExtractGivesTheSameFilesBackAndAsksBeforeOverwriting()
        {
            Run("RalriTec.exe", "/n pack /d src");
            Directory.CreateDirectory(W("out"));
            Run("RalriTec.exe", "/n pack.jtz /d out /e");
            // Extracting into an empty folder must reproduce the bytes of the large file in the
            // subfolder and of the binary file.
            Assert.Equal(File.ReadAllBytes(W("src", "sub", "한글.txt")), File.ReadAllBytes(W("out", "sub", "한글.txt")));
            Assert.Equal(File.ReadAllBytes(W("src", "lib.dll")), File.ReadAllBytes(W("out", "lib.dll")));

            File.WriteAllText(W("out", "a.txt"), "changed");
            File.WriteAllText(W("out", "sub", "한글.txt"), "changed");
            // 파일 순서는 디렉토리 순서이므로 모두 같은 답을 한다: 아니오
            string output = Run("RalriTec.exe", "/n pack.jtz /d out /e", "x\nn\nn\nn\n");
            Assert.Contains("덮어 쓰시겠습니까", output);
            Assert.Equal("changed", File.ReadAllText(W("out", "a.txt")));

            // /y overwrites without asking. The 20000-byte length shows the large file was written
            // in full.
            Run("RalriTec.exe", "/n pack.jtz /d out /e /y");
            Assert.Equal("가나다 abc", File.ReadAllText(W("out", "a.txt")));
            Assert.Equal(20000, new FileInfo(W("out", "sub", "한글.txt")).Length);
        }

        [Fact]
        public void SelfExtractingExeUnpacksItself()
        {
            // With no RalriTecSelf.exe in the work folder, /self only prints a notice naming it
            // and produces no selfpack.exe.
            string notice = Run("RalriTec.exe", "/n selfpack /d src /self");
            Assert.Contains("RalriTecSelf.exe", notice);
            Assert.False(File.Exists(W("selfpack.exe")));

            // With the stub copied next to the sources, the second /self run writes selfpack.exe.
            File.Copy(Path.Combine(bin, "RalriTecSelf.exe"), W("RalriTecSelf.exe"));
            Run("RalriTec.exe", "/n selfpack /d src /self");
            Directory.CreateDirectory(W("target"));
            // The exe is moved to its own empty folder and run there, so it unpacks into that
            // folder.
            File.Move(W("selfpack.exe"), W("target", "selfpack.exe"));

            var psi = new ProcessStartInfo("mono", "selfpack.exe") { WorkingDirectory = W("target"), UseShellExecute = false, RedirectStandardOutput = true };
            using (var p = Process.Start(psi)) { p.StandardOutput.ReadToEnd(); p.WaitForExit(); }
            Assert.Equal(File.ReadAllBytes(W("src", "sub", "한글.txt")), File.ReadAllBytes(W("target", "sub", "한글.txt")));
            Assert.Equal("가나다 abc", File.ReadAllText(W("target", "a.txt")));
        }

        [Fact]
        public void MissingDirectoryIsRefused()
        {
            string output = Run("RalriTec.exe", "/n pack /d nowhere", "", 1);
            Assert.Contains("WorkingDirectory를 잘못 입력 하셨습니다.", output);
        }

        [Fact]
        public void EntryPointingOutsideTheTargetIsSkipped()
        {
            string zip = W("evil.jtz");
            // The entry prefix is a separator, "..", separator, so the stored path points one
            // level above any folder it is extracted into.
            new global::RalriTec.RalriTec().CompressDirectory(zip, W("src", "sub"), Path.DirectorySeparatorChar + ".." + Path.DirectorySeparatorChar, ".*", false, null);
            Directory.CreateDirectory(W("out"));
            var sw = new StringWriter();
            var old = Console.Out;
            // Extraction reports through Console, so its output is captured in a StringWriter. The
            // original writer is restored in finally.
            Console.SetOut(sw);
            try { global::RalriTec.RalriTec.ExtractFromCompressorFile(zip, W("out"), true); }
            finally { Console.SetOut(old); }
            Assert.Contains("압축 풀기 위치 밖을 가리키므로 건너뜁니다", sw.ToString());
            // Had the entry not been skipped, the file would land in work, the parent of out.
            Assert.False(File.Exists(W("한글.txt")));
        }
    }
}
