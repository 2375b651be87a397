/*
 * Fills UI labels and puzzle managers from a localized text asset in Resources, named from the
 * language preference plus -add. LoadText reads and splits the file into the text array first,
 * since every Load method indexes it. Each method looks up its lines by 1-based numbers set in the
 * inspector, drops the first six characters, and writes the rest into its targets. Puzzle lines
 * use ';' between items and '@' between option groups.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class TextImporter : MonoBehaviour
{

	private TextAsset textFile;     //Text File to Import
	/// <summary>
	/// One entry per file line with carriage returns removed; a 1-based inspector line number N
	/// maps to text[N - 1].
	/// </summary>
	private String[] text;           //Text File Text Holder

	public SoundManager Manager;
    
	public int saveGameLine;

	/// <summary>
	/// Each entry names a 1-based Line and the TextHolder that receives that line, with its prefix
	/// dropped and backslash-n sequences turned into newlines.
	/// </summary>
	[Space(20)]
	public TextClass[] Texts;
	
	[Space(20)]
	public EmailStringClass EmailText;

	[Space(20)]
	public OpenBeansTextClass OpenBeans;
	[Space(20)]
	public ClearChimneyTextClass ClearChimney;
	[Space(20)]
	public ClearChimney2TextClass ClearChimney2;
	[Space(20)]
	public BuildJavelinTextClass BuildJavelin;
	[Space(20)]
	public BuildBowTextClass BuildBow;
	[Space(20)]
	public PrepareToolTextClass PrepareTool;
	[Space(20)]
	public NorthStarTextClass NorthStar;
	[Space(20)]
	public FindWaterTextClass FindWater;


	// Use this for initialization
	void Start()
	{
		LoadText();
	}

	/// <summary>
	/// Calling it again rereads the file for the current language preference and overwrites every
	/// target. If no resource matches, textFile is null and reading its text throws.
	/// </summary>
	public void LoadText()
	{
		textFile = Resources.Load(PlayerPrefs.GetString("language", "english") + "-add") as TextAsset;
		// Splitting on '\n' alone leaves a trailing '\r' on each line of a CRLF file, which the
		// loop below strips so it does not end up in the labels and solutions.
		text = (textFile.text.Split('\n'));

        
		for (int i = 0; i < text.Length; i++)
		{
			text[i] = text[i].Replace("\r", string.Empty);
		}

        LoadSave();

        LoadTexts();


		LoadMail();

		LoadOpenBeans();

		LoadClearChimney();

		LoadClearChimney2();
		LoadBuildBow();
		LoadBuildJavelin();
		LoadPrepareTool();
		LoadNorthStar();
		LoadFindWater();
	}

	// Update is called once per frame
	void Update()
	{

	}

    void LoadSave()
    {
        // Every line used here carries a six-character prefix: Substring(6, Length - 6) keeps the
        // rest of the line, and a line shorter than six characters throws
        // ArgumentOutOfRangeException.
        Manager.saveGameText = text[saveGameLine - 1].Substring(6, (text[saveGameLine - 1].Length) - 6);          
    }

	void LoadTexts()
	{
		for (int i = 0; i < Texts.Length; i++)
		{

			string line = text[Texts[i].Line - 1];
			// The file stores line breaks as the two characters backslash and n; they become real
			// newlines before the prefix is cut.
			line = line.Replace("\\n", "\n");
			Texts[i].TextHolder.text = line.Substring(6, (line.Length) - 6);
		}

	}

	void LoadMail()
	{
		// Header, body and footer sit on three consecutive lines: index Line - 1 is the header,
		// Line the body, Line + 1 the footer.
		string headerLine = text[EmailText.Line - 1];
		headerLine = headerLine.Replace("\\n", "\n");
		EmailText.Email.HeaderText = headerLine.Substring(6, (headerLine.Length) - 6);


		string bodyLine = text[(EmailText.Line + 1) - 1];
		bodyLine = bodyLine.Replace("\\n", "\n");
		EmailText.Email.BodyText = bodyLine.Substring(6, (bodyLine.Length) - 6);

		string footerLine = text[(EmailText.Line + 2) - 1];
		footerLine = footerLine.Replace("\\n", "\n");
		EmailText.Email.FooterText = footerLine.Substring(6, (footerLine.Length) - 6);

	}

	void LoadOpenBeans()
	{
		// This local Texts array of ';'-separated pieces hides the Texts field inside the method;
		// each label takes the piece at its index, so the line needs at least as many pieces as
		// OpenBeans.Texts has labels.
		string[] Texts = text[OpenBeans.TextsLine - 1].Substring(6, (text[OpenBeans.TextsLine - 1].Length) - 6).Split(';');
		for (int i = 0; i < OpenBeans.Texts.Length; i++)
		{
			OpenBeans.Texts[i].text = Texts[i];
		}

		string[] Solution = (text[OpenBeans.SolutionLine - 1].Substring(6, (text[OpenBeans.SolutionLine - 1].Length) - 6)).Split(';');
		OpenBeans.Manager.Solution = Solution;

		OpenBeans.Manager.XXXWord = (text[OpenBeans.XXXWordLine - 1].Substring(6, (text[OpenBeans.XXXWordLine - 1].Length) - 6));

		// The manager keeps the full list, while the options get it with every ';' + XXXWord
		// removed: content 'stone;fire;wood' with XXXWord 'fire' gives ['stone','wood'], so option
		// i pairs with the i-th remaining entry. If XXXWord is the first entry, it has no leading
		// ';' and stays.
		Solution = (text[OpenBeans.SolutionLine - 1].Substring(6, (text[OpenBeans.SolutionLine - 1].Length) - 6)).Replace(";" + OpenBeans.Manager.XXXWord, string.Empty).Split(';');

		// '@' separates option groups and ';' the choices within a group: 'a;b@c;d' gives option 0
		// the choices a and b, and option 1 the choices c and d.
		string[] Selections = (text[OpenBeans.SelectionsLine - 1].Substring(6, (text[OpenBeans.SelectionsLine - 1].Length) - 6)).Split('@');
		for (int i = 0; i < OpenBeans.Options.Length; i++)
		{

			//Text Placing
			OpenBeans.Options[i].Options = Selections[i].Split(';');
			OpenBeans.Options[i].solution = Solution[i];

			// UpdateText runs only after both Options and solution are set for that option.
			OpenBeans.Options[i].UpdateText();
		}

		// XXXXX is overwritten with XXXWord only when its current text lacks the XXXXX
		// placeholder; text still holding the placeholder is left as it is.
		if (!OpenBeans.Manager.XXXXX.text.Contains("XXXXX"))
		{
			OpenBeans.Manager.XXXXX.text = OpenBeans.Manager.XXXWord;
		}


	}

	void LoadClearChimney()
	{

		// Same steps as LoadOpenBeans without XXXWord, so each option's solution comes straight
		// from the full ';' list.
		string[] Texts = text[ClearChimney.TextsLine - 1].Substring(6, (text[ClearChimney.TextsLine - 1].Length) - 6).Split(';');
		for (int i = 0; i < ClearChimney.Texts.Length; i++)
		{
			ClearChimney.Texts[i].text = Texts[i];
		}

		string[] Solution = (text[ClearChimney.SolutionLine - 1].Substring(6, (text[ClearChimney.SolutionLine - 1].Length) - 6)).Split(';');
		ClearChimney.Manager.Solution = Solution;



		string[] Selections = (text[ClearChimney.SelectionsLine - 1].Substring(6, (text[ClearChimney.SelectionsLine - 1].Length) - 6)).Split('@');
		for (int i = 0; i < ClearChimney.Options.Length; i++)
		{

			//Text Placing
			ClearChimney.Options[i].Options = Selections[i].Split(';');
			ClearChimney.Options[i].solution = Solution[i];

			ClearChimney.Options[i].UpdateText();
		}
	}

	void LoadClearChimney2()
	{

		string[] Texts = text[ClearChimney2.TextsLine - 1].Substring(6, (text[ClearChimney2.TextsLine - 1].Length) - 6).Split(';');
		for (int i = 0; i < ClearChimney2.Texts.Length; i++)
		{
			ClearChimney2.Texts[i].text = Texts[i];
		}

		string[] Solution = (text[ClearChimney2.SolutionLine - 1].Substring(6, (text[ClearChimney2.SolutionLine - 1].Length) - 6)).Split(';');
		ClearChimney2.Manager.Solution = Solution;

		ClearChimney2.Manager.XXXWord = (text[ClearChimney2.XXXWordLine - 1].Substring(6, (text[ClearChimney2.XXXWordLine - 1].Length) - 6));

		// As in LoadOpenBeans, removing ';' + XXXWord shifts the remaining solutions to line up
		// with the options.
		Solution = (text[ClearChimney2.SolutionLine - 1].Substring(6, (text[ClearChimney2.SolutionLine - 1].Length) - 6)).Replace(";" + ClearChimney2.Manager.XXXWord, string.Empty).Split(';');



		string[] Selections = (text[ClearChimney2.SelectionsLine - 1].Substring(6, (text[ClearChimney2.SelectionsLine - 1].Length) - 6)).Split('@');
		for (int i = 0; i < ClearChimney2.Options.Length; i++)
		{

			//Text Placing
			ClearChimney2.Options[i].Options = Selections[i].Split(';');
			ClearChimney2.Options[i].solution = Solution[i];

			ClearChimney2.Options[i].UpdateText();
		}

		if (!ClearChimney2.Manager.XXXXX.text.Contains("XXXXX"))
		{
			ClearChimney2.Manager.XXXXX.text = ClearChimney2.Manager.XXXWord;
		}

	}

	void LoadBuildBow()
	{

		// Same layout as LoadClearChimney: texts, full solution list, then option groups, with no
		// XXXWord step.
		string[] Texts = text[BuildBow.TextsLine - 1].Substring(6, (text[BuildBow.TextsLine - 1].Length) - 6).Split(';');
		for (int i = 0; i < BuildBow.Texts.Length; i++)
		{
			BuildBow.Texts[i].text = Texts[i];
		}

		string[] Solution = (text[BuildBow.SolutionLine - 1].Substring(6, (text[BuildBow.SolutionLine - 1].Length) - 6)).Split(';');
		BuildBow.Manager.Solution = Solution;



		string[] Selections = (text[BuildBow.SelectionsLine - 1].Substring(6, (text[BuildBow.SelectionsLine - 1].Length) - 6)).Split('@');
		for (int i = 0; i < BuildBow.Options.Length; i++)
		{

			//Text Placing
			BuildBow.Options[i].Options = Selections[i].Split(';');
			BuildBow.Options[i].solution = Solution[i];

			BuildBow.Options[i].UpdateText();
		}
	}

	void LoadBuildJavelin()
	{

		string[] Texts = text[BuildJavelin.TextsLine - 1].Substring(6, (text[BuildJavelin.TextsLine - 1].Length) - 6).Split(';');
		for (int i = 0; i < BuildJavelin.Texts.Length; i++)
		{
			BuildJavelin.Texts[i].text = Texts[i];
		}

		string[] Solution = (text[BuildJavelin.SolutionLine - 1].Substring(6, (text[BuildJavelin.SolutionLine - 1].Length) - 6)).Split(';');
		BuildJavelin.Manager.Solution = Solution;

		// From here on it follows LoadOpenBeans, including the XXXWord removal and the placeholder
		// check.
		BuildJavelin.Manager.XXXWord = (text[BuildJavelin.XXXWordLine - 1].Substring(6, (text[BuildJavelin.XXXWordLine - 1].Length) - 6));

		Solution = (text[BuildJavelin.SolutionLine - 1].Substring(6, (text[BuildJavelin.SolutionLine - 1].Length) - 6)).Replace(";" + BuildJavelin.Manager.XXXWord, string.Empty).Split(';');



		string[] Selections = (text[BuildJavelin.SelectionsLine - 1].Substring(6, (text[BuildJavelin.SelectionsLine - 1].Length) - 6)).Split('@');
		for (int i = 0; i < BuildJavelin.Options.Length; i++)
		{

			//Text Placing
			BuildJavelin.Options[i].Options = Selections[i].Split(';');
			BuildJavelin.Options[i].solution = Solution[i];

			BuildJavelin.Options[i].UpdateText();
		}

		if (!BuildJavelin.Manager.XXXXX.text.Contains("XXXXX"))
		{
			BuildJavelin.Manager.XXXXX.text = BuildJavelin.Manager.XXXWord;
		}
	}

	void LoadPrepareTool()
	{

		// PrepareTool has a single label, so the whole line goes to it unsplit, and Solution is
		// stored as one string rather than a ';' list.
		PrepareTool.Texts.text = (text[PrepareTool.TextsLine - 1].Substring(6, (text[PrepareTool.TextsLine - 1].Length) - 6));

		PrepareTool.Manager.XXXWord = (text[PrepareTool.XXXWordLine - 1].Substring(6, (text[PrepareTool.XXXWordLine - 1].Length) - 6));

		PrepareTool.Manager.Solution = (text[PrepareTool.SolutionLine - 1].Substring(6, (text[PrepareTool.SolutionLine - 1].Length) - 6));

	}

	void LoadNorthStar()
	{
		string[] Texts = text[NorthStar.TextsLine - 1].Substring(6, (text[NorthStar.TextsLine - 1].Length) - 6).Split(';');
		for (int i = 0; i < NorthStar.Texts.Length; i++)
		{
			// Unlike the other puzzles, NorthStar turns backslash-n into newlines in each piece
			// after splitting.
			NorthStar.Texts[i].text = Texts[i].Replace("\\n", "\n");
		}
		string[] Solution = (text[NorthStar.SolutionLine - 1].Substring(6, (text[NorthStar.SolutionLine - 1].Length) - 6)).Split(';');
		NorthStar.Manager.Solution = Solution;
		string[] Selections = (text[NorthStar.SelectionsLine - 1].Substring(6, (text[NorthStar.SelectionsLine - 1].Length) - 6)).Split('@');
		for (int i = 0; i < NorthStar.Options.Length; i++)
		{

			//Text Placing
			NorthStar.Options[i].Options = Selections[i].Split(';');
			NorthStar.Options[i].solution = Solution[i];

			NorthStar.Options[i].UpdateText();
		}
	}

	void LoadFindWater()
	{

		string[] Texts = text[FindWater.TextsLine - 1].Substring(6, (text[FindWater.TextsLine - 1].Length) - 6).Split(';');
		for (int i = 0; i < FindWater.Texts.Length; i++)
		{
			FindWater.Texts[i].text = Texts[i];
		}

		string[] Solution = (text[FindWater.SolutionLine - 1].Substring(6, (text[FindWater.SolutionLine - 1].Length) - 6)).Split(';');
		FindWater.Manager.Solution = Solution;

		FindWater.Manager.XXXWord = (text[FindWater.XXXWordLine - 1].Substring(6, (text[FindWater.XXXWordLine - 1].Length) - 6));

		Solution = (text[FindWater.SolutionLine - 1].Substring(6, (text[FindWater.SolutionLine - 1].Length) - 6)).Replace(";" + FindWater.Manager.XXXWord, string.Empty).Split(';');



		string[] Selections = (text[FindWater.SelectionsLine - 1].Substring(6, (text[FindWater.SelectionsLine - 1].Length) - 6)).Split('@');
		for (int i = 0; i < FindWater.Options.Length; i++)
		{

			//Text Placing
			FindWater.Options[i].Options = Selections[i].Split(';');
			FindWater.Options[i].solution = Solution[i];

			FindWater.Options[i].UpdateText();
		}

		if (!FindWater.Manager.XXXXX.text.Contains("XXXXX"))
		{
			FindWater.Manager.XXXXX.text = FindWater.Manager.XXXWord;
		}



		//Load Sound Composer Texts + Clips + morseString
		for (int i = 0; i < FindWater.ButtonText.Length; i++)
		{
			// Button labels come from consecutive lines: label i reads line ButtonTextLine + i, so
			// ButtonText.Length lines are needed from there on.
			FindWater.ButtonText[i].text = text[FindWater.ButtonTextLine - 1 + i].Substring(6, (text[FindWater.ButtonTextLine - 1 + i].Length) - 6).Replace("\\n", "\n");
		}

		// The line names a clip under Audio (OGG)/SoundComposer in Resources; the as cast leaves
		// the clip null when the load does not return an AudioClip.
		FindWater.MorseAudioSource.clip = Resources.Load("Audio (OGG)/SoundComposer/" + text[FindWater.MorseFileLine - 1].Substring(6, (text[FindWater.MorseFileLine - 1].Length) - 6)) as AudioClip;
		// The morse solution is the line with only its prefix dropped, with no splitting or
		// unescaping.
		FindWater.SoundComposerMan.morseSolution = text[FindWater.MorseSolutionLine - 1].Substring(6, (text[FindWater.MorseSolutionLine - 1].Length) - 6);

	}




}
