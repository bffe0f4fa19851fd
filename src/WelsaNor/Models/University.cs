/*
 * Holds one fixed, process-wide list of Greek higher-education institutions as value/label pairs,
 * built once by the static initializer. Entries are kept in display order, not numeric order, and
 * one entry carries the string "group" instead of a number, so any code reading Value must handle
 * both an int and a string.
 */
using System.Collections.Generic;

namespace WelsaNor.Models
{
	public static class UniversityData
	{
		/// <summary>
		/// The integer Values 1 through 36 each occur exactly once, but out of order (2 and 14 sit
		/// after 22), so a lookup must search by Value rather than use it as an index. Readonly
		/// fixes only the reference: the list itself can still be changed, and every caller shares
		/// it.
		/// </summary>
		public static readonly List<University> GreekUniversities = new()
		{
			new University { Value = 1, Label = "Εθνικό και Καποδιστριακό Πανεπιστήμιο Αθηνών" },
			new University { Value = 3, Label = "Γεωπονικό Πανεπιστήμιο Αθηνών" },
			new University { Value = 4, Label = "Οικονομικό Πανεπιστήμιο Αθηνών" },
			new University { Value = 5, Label = "Αριστοτέλειο Πανεπιστήμιο Θεσσαλονίκης" },
			new University { Value = 6, Label = "Πάντειο Πανεπιστήμιο Κοινωνικών & Πολιτικών Επιστημών" },
			new University { Value = 8, Label = "Πανεπιστήμιο Πειραιώς" },
			new University { Value = 9, Label = "Πανεπιστήμιο Μακεδονίας" },
			new University { Value = 10, Label = "Πανεπιστήμιο Πατρών" },
			new University { Value = 11, Label = "Πανεπιστήμιο Ιωαννίνων" },
			new University { Value = 12, Label = "Δημοκρίτειο Πανεπιστήμιο Θράκης" },
			new University { Value = 13, Label = "Πανεπιστήμιο Κρήτης" },
			new University { Value = 15, Label = "Πανεπιστήμιο Αιγαίου" },
			new University { Value = 16, Label = "Ιόνιο Πανεπιστήμιο" },
			new University { Value = 17, Label = "Πανεπιστήμιο Θεσσαλίας" },
			new University { Value = 18, Label = "Χαροκόπειο Πανεπιστήμιο" },
			new University { Value = 19, Label = "Ελληνικό Ανοικτό Πανεπιστήμιο" },
			new University { Value = 20, Label = "Πανεπιστήμιο Πελοποννήσου" },
			new University { Value = 21, Label = "Πανεπιστήμιο Δυτικής Μακεδονίας" },
			new University { Value = 22, Label = "Διεθνές Πανεπιστήμιο Ελλάδος" },
			new University { Value = 2, Label = "Εθνικό Μετσόβιο Πολυτεχνείο" },
			new University { Value = 14, Label = "Πολυτεχνείο Κρήτης" },
			new University { Value = "group", Label = "Ανωτάτες Σχολές" },
			new University { Value = 7, Label = "Ανωτάτη Σχολή Καλών Τεχνών" },
			new University { Value = 36, Label = "Ανώτατη Σχολή Παιδαγωγικής και Τεχνολογικής Εκπαίδευσης" },
			new University { Value = 23, Label = "Τ.Ε.Ι. Αθήνας" },
			new University { Value = 24, Label = "Τ.Ε.Ι. Πειραιά" },
			new University { Value = 25, Label = "Τ.Ε.Ι. Δυτικής Μακεδονίας" },
			new University { Value = 26, Label = "Τ.Ε.Ι. Ηπείρου" },
			new University { Value = 27, Label = "Αλεξάνδρειο Τ.Ε.Ι. Θεσσαλονίκης" },
			new University { Value = 28, Label = "Τ.Ε.Ι. Στερεάς Ελλάδας" },
			new University { Value = 29, Label = "Τ.Ε.Ι. Θεσσαλίας" },
			new University { Value = 30, Label = "Τ.Ε.Ι. Ιονίων Νήσων" },
			new University { Value = 31, Label = "Τ.Ε.Ι. Ανατολικής Μακεδονίας & Θράκης" },
			new University { Value = 32, Label = "Τ.Ε.Ι. Πελοποννήσου" },
			new University { Value = 33, Label = "Τ.Ε.Ι. Κρήτης" },
			new University { Value = 34, Label = "Τ.Ε.Ι. Δυτικής Ελλάδας" },
			new University { Value = 35, Label = "Τ.Ε.Ι. Κεντρικής Μακεδονίας" }
		};
	}

	/// <summary>
	/// Plain value/label pair with no validation, so either property may be left null.
	/// </summary>
	public class University
	{
		/// <summary>
		/// Typed as object so an entry can hold a boxed int or a string such as "group". The ==
		/// operator on object compares references, so match values with Equals.
		/// </summary>
		public object Value { get; set; }
		public string Label { get; set; }
	}
}
