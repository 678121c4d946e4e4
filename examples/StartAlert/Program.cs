using System;
using System.IO;
using PRIDALIN.Promotion;
using UnityEngine;

/// <summary>
/// Example of the promotion alert. The promotion service calls PRIDALINStartAlert.Show with an AlertData;
/// there is no promotion server here, so this program does: it loads HomeScreen (which holds the alert,
/// its children named as its OnDrawGizmos looks them up), shows an AlertData, lets the panel slide in,
/// wraps the message with SetText, prints the dialog, then answers Yes (Action) or No (Close).
/// Usage: dotnet run --project examples/StartAlert -- [yes|no]
/// </summary>
public static class StartAlertExample
{
	public static void Main(string[] args)
	{
		Engine.PrefsPath = Path.Combine(Path.GetTempPath(), "airport-alert-example.prefs");
		Scenes.Start("HomeScreen");
		PRIDALINStartAlert alert = PRIDALINStartAlert.Instance;
		alert.Show(Sample("A new airport game for you. It is free today."));
		Commands.Wait(1.6f);
		Console.WriteLine(Commands.Describe(alert.Message.gameObject));
		alert.SetText(alert.Message, alert.MaxMessageSize);
		foreach (Component part in new Component[] { alert.Title, alert.Message, alert.No, alert.Yes, alert.TitleRenderer, alert.ButtonRenderer, alert.MainBGRenderer })
		{
			Console.WriteLine(Commands.Describe(part.gameObject));
		}
		if (args.Length > 0 && args[0] == "no")
		{
			alert.Close();
		}
		else
		{
			alert.Action();
		}
		Commands.Wait(1.1f);
		Console.WriteLine(Commands.Describe(alert.gameObject));
	}

	/// <summary>What the promotion service would send for a promoted game.</summary>
	public static AlertData Sample(string message)
	{
		AlertData data = new AlertData();
		data.gameName = "Airport Adventures";
		data.url = "https://example.com/airport-adventures";
		data.buttonNoText = "Later";
		data.buttonYesText = "Get it";
		data.backGroundMessage = message;
		data.headerTextColor = new Color(1, 1, 0);
		data.buttonTextColor = new Color(0, 0, 0);
		data.headerColor = new Color(0, 0.5f, 1);
		data.buttonColor = new Color(0, 1, 0);
		data.backGroundColor = new Color(1, 1, 1);
		data.backGroundTextColor = new Color(0.2f, 0.2f, 0.2f);
		return data;
	}
}
