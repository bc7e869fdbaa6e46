using System.IO;
using System.Reflection;

namespace RalriTec
{
    // 자동압축풀림 파일(RalriTecSelf.exe + 압축 내용)이 자기 자신을 현재 디렉토리에 풀어준다.
    class Program
    {
        static void Main(string[] args)
        {
            // Mono에서는 MainModule이 mono 자신이므로 실행 어셈블리의 위치를 쓴다.
            RalriTec.SelfExtractFromFileName(Assembly.GetEntryAssembly().Location, Directory.GetCurrentDirectory(), false);
        }
    }
}
