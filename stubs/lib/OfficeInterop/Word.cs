// Stand-in for Microsoft.Office.Interop.Word (the Word primary interop assembly), written for this project.
// Word is a host program reached through COM: ModelPers creates it with Marshal.GetTypeFromCLSID +
// Activator.CreateInstance and casts the COM object to these interfaces. Word cannot be had here, so that
// creation fails (under Mono: PlatformNotSupportedException) and the code's own try/catch reports it
// (ModelPers.wordIndividual / testeWordPDF show the message). As in the real interop assembly, the Word
// objects are interfaces; only the members the project calls are declared.
namespace Microsoft.Office.Interop.Word
{
	public interface Application
	{
		bool Visible { get; set; }
		bool ScreenUpdating { get; set; }
		Documents Documents { get; }
		Selection Selection { get; }
		void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
	}

	public interface Documents
	{
		Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
			ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
			ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
			ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform);
		Document AddOld(ref object Template, ref object NewTemplate);
	}

	public interface _Document
	{
		bool Saved { get; set; }
		MailMerge MailMerge { get; }
		void Activate();
		void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
		void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport,
			WdExportOptimizeFor OptimizeFor, WdExportRange Range, int From, int To, WdExportItem Item,
			bool IncludeDocProps, bool KeepIRM, WdExportCreateBookmarks CreateBookmarks, bool DocStructureTags,
			bool BitmapMissingFonts, bool UseISO19005_1, ref object FixedFormatExtClassPtr);
	}

	public interface Document : _Document
	{
	}

	public interface Selection
	{
		Find Find { get; }
	}

	public interface Find
	{
		string Text { get; set; }
		bool MatchCase { get; set; }
		Replacement Replacement { get; }
		void ClearFormatting();
		bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
			ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
			ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
			ref object MatchAlefHamza, ref object MatchControl);
	}

	public interface Replacement
	{
		string Text { get; set; }
		void ClearFormatting();
	}

	public interface MailMerge
	{
		WdMailMergeDestination Destination { get; set; }
		void OpenDataSource2000(string Name, ref object Format, ref object ConfirmConversions, ref object ReadOnly,
			ref object LinkToSource, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
			ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Connection,
			ref object SQLStatement, ref object SQLStatement1);
		void Execute(ref object Pause);
	}

	// enum values as in Word's object model
	public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }
	public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdPromptToSaveChanges = -2, wdSaveChanges = -1 }
	public enum WdOpenFormat { wdOpenFormatAuto = 0 }
	public enum WdMergeSubType { wdMergeSubTypeAccess = 1 }
	public enum WdMailMergeDestination { wdSendToNewDocument = 0 }
	public enum WdSaveFormat { wdFormatPDF = 17 }
	public enum WdExportFormat { wdExportFormatPDF = 17 }
	public enum WdExportOptimizeFor { wdExportOptimizeForPrint = 0 }
	public enum WdExportRange { wdExportAllDocument = 0 }
	public enum WdExportItem { wdExportDocumentContent = 0 }
	public enum WdExportCreateBookmarks { wdExportCreateNoBookmarks = 0 }
}
