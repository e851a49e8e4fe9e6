// Stand-in for the DaltaRia bug-report web client (DaltaRiaApi, its response, FTKBugReport, FTKWebRequest's
// exception). No network: SubmitBugReport stores the report as a JSON file in
// Application.persistentDataPath/bugreports/<id>.json and answers success with the new report's id.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using UnityEngine;

public class FTKBugReport
{
	public string m_GroupReportId;
	public Dictionary<string, string> m_AdditionalData = new Dictionary<string, string>();
	public string m_Email;
	public string m_Description;
	// The game assigns its GameLogic.GameMode here.
	public Enum m_GameMode;
	public string m_GameDefinition;
}

public class FTKWebRequest
{
	public class FTKWebRequestException : Exception
	{
		public string m_Endpoint;

		public FTKWebRequestException(string _message, string _endpoint, Exception _inner) : base(_message, _inner)
		{
			m_Endpoint = _endpoint;
		}
	}
}

public class DaltaRiaApiBugReportResponse
{
	public class Error
	{
		public string message;
	}

	public bool success;
	public string message;
	public Dictionary<string, string> data = new Dictionary<string, string>();
	public Error error;
}

public class DaltaRiaApi
{
	/// <summary>The folder reports are stored in: persistentDataPath/bugreports.</summary>
	public static string ReportFolder
	{
		get { return Path.Combine(Application.persistentDataPath, "bugreports"); }
	}

	private float m_Timeout = 30f;
	private Action<Exception> m_ExceptionHandler;

	public float Timeout
	{
		get { return m_Timeout; }
	}

	public void SetTimeout(float _seconds)
	{
		m_Timeout = _seconds;
	}

	public void SetExceptionHandler(Action<Exception> _handler)
	{
		m_ExceptionHandler = _handler;
	}

	/// <summary>Writes the report to ReportFolder/&lt;id&gt;.json and calls back with success and data["Id"]. A failure
	/// to store goes to the exception handler as an FTKWebRequestException (thrown when no handler is set).</summary>
	public void SubmitBugReport(FTKBugReport _report, Action<DaltaRiaApiBugReportResponse> _callback)
	{
		string id = Guid.NewGuid().ToString("N");
		string folder = ReportFolder;
		try
		{
			Directory.CreateDirectory(folder);
			Dictionary<string, object> stored = new Dictionary<string, object>();
			stored["Id"] = id;
			stored["Submitted"] = DateTime.UtcNow.ToString("o");
			stored["Report"] = _report;
			File.WriteAllText(Path.Combine(folder, id + ".json"), JsonConvert.SerializeObject(stored, Formatting.Indented, new StringEnumConverter()));
		}
		catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
		{
			FTKWebRequest.FTKWebRequestException we = new FTKWebRequest.FTKWebRequestException("The bug report could not be sent: " + e.Message, folder, e);
			if (m_ExceptionHandler == null)
			{
				throw we;
			}
			m_ExceptionHandler(we);
			return;
		}

		DaltaRiaApiBugReportResponse response = new DaltaRiaApiBugReportResponse();
		response.success = true;
		response.message = "Bug report received. Id: " + id;
		response.data["Id"] = id;
		if (_callback != null)
		{
			_callback(response);
		}
	}
}
