/*
 * Runs the dlitool command-line program through ProgramRunner and checks the console output for
 * each command. The commands covered are the licence state, the XML dump, the system id, refusals
 * of server commands and the help text. The dialog commands are checked by the window each one
 * opens. In the theories, several arguments are packed into one string separated by '|' and split
 * before the run.
 */
using System.Collections.Generic;
using Talrovel.Licensing;
using Xunit;

public class DlitoolTests
{
	[Fact]
	public void State_lists_the_licence_file_without_licences()
	{
		var output = ProgramRunner.Run("dlitool", "/STATE");

		Assert.Contains("Lizenzstatus", output);
		// The padding after the label is part of the expected text, so changing the alignment of
		// the state layout breaks this check.
		Assert.Contains("System ID:                   " + LicenseFile.GetSystemID(), output);
		Assert.Contains("Lizenzdatei gesperrt:        Nein", output);
		Assert.DoesNotContain("Lizenz gültig", output);
	}

	[Theory]
	[InlineData("/xml", "<LicenseFile")]
	[InlineData("/readlicensefile|kunde.lic", "Das Einlesen von kunde.lic wurde abgelehnt")]
	[InlineData("/activateall|Firma|Name", "Die Aktivierung für Firma, Name wurde abgelehnt")]
	[InlineData("/activateall", "Die Aktivierung wurde abgelehnt")]
	[InlineData("/deactivateall", "Die Deaktivierung wurde abgelehnt")]
	public void Commands_are_refused_or_answered_without_a_licence_server(string arguments, string expected)
	{
		// Splitting on '|' lets one inline value carry several arguments, e.g.
		// "/activateall|Firma|Name" becomes three arguments.
		Assert.Contains(expected, ProgramRunner.Run("dlitool", arguments.Split('|')));
	}

	[Fact]
	public void Systemid_prints_the_id_of_this_workstation()
	{
		Assert.Equal(LicenseFile.GetSystemID(), ProgramRunner.Run("dlitool", "/systemid").Trim());
	}

	[Theory]
	[InlineData("")]
	[InlineData("/?")]
	[InlineData("/unbekannt")]
	[InlineData("/readlicensefile")]
	[InlineData("/activateall|NurFirma")]
	public void Help_is_shown_for_no_unknown_or_incomplete_arguments(string arguments)
	{
		// Splitting an empty string gives one empty argument, not none. The empty case therefore
		// passes an empty array so the program runs with no arguments at all.
		var args = arguments.Length == 0 ? new string[0] : arguments.Split('|');
		var output = ProgramRunner.Run("dlitool", args);

		Assert.Contains("dlitool /[command] [options]", output);
		// Incomplete commands, such as "/readlicensefile" without a file name, must show the help
		// instead of being attempted and refused.
		Assert.DoesNotContain("abgelehnt", output);
	}

	[Theory]
	[InlineData("/code", "Neuer Lizenzschlüssel")]
	[InlineData("/manager", "Lizenzmanager")]
	[InlineData("/unlock", "Lizenzdatei entsperren")]
	public void Dialog_commands_open_their_window(string command, string title)
	{
		var windows = new List<string>();

		// The list passed in is expected to receive the title of each window the run opens, and
		// exactly one title is expected per command.
		ProgramRunner.Run("dlitool", windows, command);

		Assert.Equal(new[] { title }, windows);
	}
}
