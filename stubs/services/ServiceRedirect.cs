// Part of the web-service stand-in (stubs/services), compiled as source into each program that calls web services.
// Sends every http:// and https:// request of the program to the local stand-in named by the setting
// "localService" in the program's .config, keeping the original host in the path:
//   https://host.example/NordeLor/x.php  ->  <localService>/host.example/NordeLor/x.php
using System;
using System.Configuration;
using System.Net;

namespace LocalServices
{
    public class ServiceRedirect : IWebRequestCreate
    {
        readonly string baseUrl;

        ServiceRedirect(string baseUrl) { this.baseUrl = baseUrl.TrimEnd('/'); }

        // 설정이 없으면 아무것도 바꾸지 않는다.
        public static void Register()
        {
            string setting = ConfigurationManager.AppSettings["localService"];
            if (string.IsNullOrEmpty(setting))
                return;
            // 모든 호스트가 이 한 곳으로 모이므로, 호스트마다 2개인 연결 한도가 닫히지 않은 응답 둘로 다 찬다.
            ServicePointManager.FindServicePoint(new Uri(setting)).ConnectionLimit = int.MaxValue;
            ServiceRedirect redirect = new ServiceRedirect(setting);
            WebRequest.RegisterPrefix("http://", redirect);
            WebRequest.RegisterPrefix("https://", redirect);
        }

        public WebRequest Create(Uri uri)
        {
            // CreateDefault는 "http" 기본 생성기를 쓰므로 다시 여기로 오지 않는다.
            return WebRequest.CreateDefault(new Uri(baseUrl + "/" + uri.Host + uri.PathAndQuery));
        }
    }
}
