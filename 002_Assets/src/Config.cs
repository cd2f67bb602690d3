/*
 * Builds the request URLs the client sends to its main server. Each one joins the platform's base
 * server address, a fixed path and a PHP script name, then appends a query of platform name,
 * channel, version, language and OS taken from PlatformSdk, _VersionManager and _LangManager. The
 * three static test flags replace the platform name that is sent, so they change what the server
 * answers without changing the endpoint.
 */
using UnityEngine;
public class Config{
	
	public static bool TestPackagetUpdate = false;
	public static bool TestHotUpdate = false;
	public static bool ForceGetRealServerList = false;

	private const string UrlPart = "/p16s/p16s_main/";

	public const string DatabaseName = "p16.db";
	public const string DataBasePassword = "<database-password>";

	// 使用外网地址
	private static string CreateFullUrl(string php)
	{
		IPlatform platform = PlatformSdk.GetInstance();
		string ip = platform.GetMainServerUrl();
		// The three parts are joined with no separator or escaping added, so the base address and
		// UrlPart must supply every slash in the result.
		return ip + UrlPart + php;
	}
		
	// 服务器列表
	public static string GetServerListUrl(){

		// url
        string url = CreateFullUrl("server_list.php");

		// query
		IPlatform platform = PlatformSdk.GetInstance();
        string p = platform.getPlatformName();
		if (ForceGetRealServerList){
			p = "luobo";
		}
		// recsid is always sent as 0 here, while the notice request below carries a real server id
		// in its sid field.
		string query = string.Format (
				"?func=serverlist&platform={0}&channel={1}&ver={2}&installedVersion={3}&recsid={4}&lang={5}&platformOS={6}", 
                p, 
				platform.GetChannel(),
				_VersionManager.GetVersion(),
				_VersionManager.GetOriginVersion(),
				0,
			_LangManager.GetCurrentLang(),
			platform.GetPlatformOSType()
				);

		string fullUrl = url + query;
		return fullUrl;
	}


	// 检查更新地址
	public static string GetServerUpdateUrl(){

		// url
		string url = CreateFullUrl("update2.php");

		// query
        const string func = "checkver";
        IPlatform platform = PlatformSdk.GetInstance();
		string p = platform.getPlatformName();
		if (TestPackagetUpdate) {
			p = "pkg_update";
		}

		// This is checked after the package flag, so when both test flags are true the platform
		// sent is hot_update.
		if (TestHotUpdate) {
			p = "hot_update";
		}
		string ver = _VersionManager.GetVersion();
		string ch = platform.GetChannel();
		string os = platform.GetPlatformOSType();

		string query = string.Format("?func={0}&platform={1}&channel={2}&ver={3}&os={4}", 
            func, p, ch, ver, os);

		string fullUrl = url + query;
		return fullUrl;
	}

	// 获取公告
	public static string GetServerNoticeUrl(int sid)
	{
		// url
		string url = CreateFullUrl("server_list.php");

		// query
		IPlatform platform = PlatformSdk.GetInstance();
		string query = string.Format (
				"?func=servernews&platform={0}&channel={1}&ver={2}&installedVersion={3}&sid={4}&lang={5}&platformOS={6}", 
                platform.getPlatformName(), 
				platform.GetChannel(),
				_VersionManager.GetVersion(),
				_VersionManager.GetOriginVersion(),
				sid,
			_LangManager.GetCurrentLang(),
			platform.GetPlatformOSType()
				);

		string fullUrl = url + query;
		return fullUrl;
	}
}
