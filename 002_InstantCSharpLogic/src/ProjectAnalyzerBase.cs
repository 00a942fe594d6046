/*
 * Reads project file text as plain strings and sets flags for SDK style, .NET Core, WPF, WinForms,
 * console and UWP, and decides whether a path is a generated designer file. Reset clears the flags
 * and DesignerBaseNames before AnalyzeProjectFile is called again. GetAttributeValue and
 * GetElementValue pull values out by locating the text after a tag.
 */
#nullable disable
using System.Collections.Generic;

public abstract class ProjectAnalyzerBase {
	private string _sdkName = "";

	public bool IsDotNetCore {
		get;
		private set;
	}
	public bool IsSdkStyle {
		get;
		private set;
	}
	public bool IsWpf {
		get;
		private set;
	}
	public bool IsWinForms {
		get;
		private set;
	} = false;
	public bool IsConsole {
		get;
		private set;
	} = false;
	public bool IsUwp {
		get;
		private set;
	} = false;
	public bool IsMarked {
		get;
		private set;
	} = false;
	public HashSet<string> ReferencedNames {
		get;
	} = new HashSet<string>();
	public List<string> DesignerBaseNames {
		get;
		private set;
	} = new List<string>();

	public void Mark() {
		IsMarked = true;
	}
	public virtual void Reset() {
		_g2017._g2018._g112();
		IsDotNetCore = false;
		IsSdkStyle = false;
		_sdkName = "";
		IsWpf = false;
		IsWinForms = false;
		IsConsole = false;
		IsUwp = false;
		IsMarked = false;
		DesignerBaseNames = new List<string>();
	}

	/// <summary>
	/// position is where tag starts, and '=' must be one of the two characters after it. The value
	/// is the trimmed text between the next two quotes. A "$([MSBuild]::Escape('...'))" value
	/// yields the raw text between its first two apostrophes; any other value is unescaped.
	/// </summary>
	public string GetAttributeValue(string text, string tag, int position) {
		const int searchLength = 2;

		int equalsPos = text.IndexOf('=', position + tag.Length, searchLength);
		if (equalsPos <= -1 || _g1575._g1630(text, equalsPos + 1) != '"') {
			return "";
		}
		int openQuote = text.IndexOf('"', equalsPos + 1);
		int closeQuote = text.IndexOf('"', openQuote + 1);
		if (closeQuote <= -1) {
			return "";
		}
		string value = text.Substring(openQuote + 1, closeQuote - openQuote - 1).Trim();
		if (_g558._g565(value, "$([MSBuild]::Escape('")) {
			int firstApostrophe = value.IndexOf('\'');
			int secondApostrophe = value.IndexOf('\'', firstApostrophe + 1);
			if (secondApostrophe <= -1) {
				return "";
			}
			return value.Substring(firstApostrophe + 1, secondApostrophe - firstApostrophe - 1);
		}
		return UnescapeMSBuild(value);
	}

	/// <summary>
	/// The closing tag is tag with "&lt;" turned into "&lt;/". For example,
	/// "&lt;OutputType&gt;Exe&lt;/OutputType&gt;" at position p gives "Exe".
	/// </summary>
	public string GetElementValue(string text, string tag, int position) {
		int valueStart = position + tag.Length;
		int closingTag = _g558._g569(text, tag.Replace("<", "</"), valueStart);
		if (closingTag <= -1) {
			return "";
		}
		return text.Substring(valueStart, closingTag - valueStart).Trim();
	}

	/// <summary>
	/// "%24" is replaced before "%25", so "%2524" becomes "%24" and not "$". Only the exact
	/// spellings shown are matched, such as "%3b" and "%3F".
	/// </summary>
	public string UnescapeMSBuild(string value) {
		return value.Replace("%27", "\u0027")
			.Replace("%28", "(")
			.Replace("%29", ")")
			.Replace("%3b", ";")
			.Replace("%40", "@")
			.Replace("%24", "$")
			.Replace("%25", "%")
			.Replace("%3F", "?")
			.Replace("%2A", "*");
	}

	public void AnalyzeProjectFile(string projectText, out bool isLegacyProject) {
		// Legacy projects return at once and leave every flag unchanged.
		if (_g558._g570(projectText, "<VisualStudioProject") > -1) {
			isLegacyProject = true;
			return;
		}
		isLegacyProject = false;

		int sdkPos = _g558._g570(projectText, "<Project Sdk");
		if (sdkPos > -1) {
			IsSdkStyle = true;
			_sdkName = GetAttributeValue(projectText, "<Project Sdk", sdkPos);
			int slashPos = _sdkName.IndexOf('/');
			if (slashPos > -1) {
				// A versioned SDK such as "A.Sdk/1.0" is cut to "A.Sdk".
				_sdkName = _sdkName.Substring(0, slashPos);
			}
		} else {
			int sdkNamePos = _g558._g570(projectText, "<Sdk Name");
			if (sdkNamePos > -1) {
				IsSdkStyle = true;
				_sdkName = GetAttributeValue(projectText, "<Sdk Name", sdkNamePos);
			}
		}

		IsDotNetCore = _sdkName.Length > 0 && _g558._g570(projectText, "netcoreapp") > -1;

		// The first "net" in TargetFramework must start the value or follow ';', and be followed
		// by a digit and '.', or two digits and '.'. "net6.0" and "net10.0" match, while "net48"
		// and "netstandard2.0" do not.
		if (!IsDotNetCore && _sdkName.Length > 0) {
			const string netPrefix = "net";

			int targetPos = _g558._g570(projectText, "<TargetFramework");
			if (targetPos > -1) {
				int openPos = projectText.IndexOf('>', targetPos);
				if (openPos > -1) {
					int closePos = projectText.IndexOf('<', openPos + 1);
					if (closePos > -1) {
						string frameworks = projectText.Substring(openPos + 1, closePos - openPos - 1);
						int netPos = _g558._g570(frameworks, netPrefix);
						if (netPos == 0 || (netPos > 0 && frameworks[netPos - 1] == ';')) {
							if (netPos + netPrefix.Length < frameworks.Length && char.IsDigit(frameworks[netPos + netPrefix.Length]) && netPos + netPrefix.Length + 1 < frameworks.Length) {
								char nextChar = frameworks[netPos + netPrefix.Length + 1];
								if (nextChar == '.') {
									IsDotNetCore = true;
								} else if (char.IsDigit(nextChar) && netPos + netPrefix.Length + 2 < frameworks.Length && frameworks[netPos + netPrefix.Length + 2] == '.') {
									IsDotNetCore = true;
								}
							}
						}
					}
				}
			}
		}

		// WinForms markers are checked before WPF ones, and assembly names only as a fallback;
		// console is set only when neither matched.
		if (_g558._g570(projectText, "<MyType>WindowsForms</MyType>") > -1 || ((IsSdkStyle || IsDotNetCore) && _g558._g570(projectText, "<UseWinForms>true") > -1) || ((IsSdkStyle || IsDotNetCore) && _g558._g570(projectText, "<UseWindowsForms>true") > -1)) {
			IsWinForms = true;
		} else if (_g558._g570(projectText, "60dc8134-eba5-43b8-bcc9-bb4bc16c2548") > -1 || ((IsSdkStyle || IsDotNetCore) && _g558._g570(projectText, "<UseWPF>true") > -1)) {
			IsWpf = true;
		} else if (_g558._g570(projectText, "System.Windows.Forms") > -1) {
			IsWinForms = true;
		} else if (_g558._g570(projectText, "WindowsBase") > -1 || _g558._g570(projectText, "PresentationCore") > -1 || _g558._g570(projectText, "PresentationFramework") > -1) {
			IsWpf = true;
		} else if (_g558._g570(projectText, "<MyType>Console</MyType>") > -1 || _g558._g570(projectText, "<OutputType>Exe</OutputType>") > -1) {
			IsConsole = true;
		}

		IsUwp = false;
		// UWP is considered only when neither WPF nor WinForms was detected.
		if (!IsWpf && !IsWinForms) {
			if (IsSdkStyle) {
				if (_g558._g570(projectText, "<TargetFramework>" + "uap") > -1 || _g558._g570(projectText, "<TargetFrameworks>" + "uap") > -1) {
					IsUwp = true;
				}
			} else {
				if (_g558._g570(projectText, "<TargetPlatformIdentifier>" + "UAP</TargetPlatformIdentifier>") > -1) {
					IsUwp = true;
				} else if (_g558._g570(projectText, "A5A43C5B-DE2A-4C0C-9213-0A381AF9435A") > -1) {
					IsUwp = true;
				}
			}
		}
	}

	/// <summary>
	/// Fixed resource, settings and application designer names are matched for the active language
	/// flag. Any other ".Designer" file counts only if its name ends with an entry of
	/// DesignerBaseNames, such as "Form1.Designer" plus _g82.
	/// </summary>
	public bool IsGeneratedDesignerFile(string filePath) {
		const string designerSuffix = ".Designer";

		if (_g53._g65) {
			if (_g558._g568(filePath, "\\Resources.Designer.vb") || _g558._g568(filePath, "/Resources.Designer.vb") || _g558._g568(filePath, "\\Settings.Designer.vb") || _g558._g568(filePath, "/Settings.Designer.vb") || _g558._g568(filePath, "\\Application.Designer.vb") || _g558._g568(filePath, "/Application.Designer.vb")) {
				return true;
			}
		} else if (_g53._g68) {
			if (_g558._g568(filePath, "\\Resources.Designer.cs") || _g558._g568(filePath, "/Resources.Designer.cs") || _g558._g568(filePath, "\\Settings.Designer.cs") || _g558._g568(filePath, "/Settings.Designer.cs")) {
				return true;
			}
		}

		string extension = _g53._g82;
		if (_g558._g568(filePath, designerSuffix + extension)) {
			foreach (string baseName in DesignerBaseNames) {
				if (_g558._g568(filePath, baseName + designerSuffix + extension)) {
					return true;
				}
			}
		}

		return false;
	}
}
