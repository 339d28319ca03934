/*
 * A search window that raises OnSearchParamsChanged each time Find is clicked. The event carries
 * the search text, the whole-word flag and a running index. The subscriber does the actual search
 * and uses the index to pick which match to show. Editing the text resets the index to zero, and
 * Close only raises OnWndClose, leaving it to the subscriber to close the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
	/// <summary>
	/// Interaction logic for SearchDialog.xaml
	/// </summary>

	public partial class SearchDialog : Window
	{
		#region Variables
		/// <summary>
		/// Counts Find clicks since the text last changed. Callers can also set it through
		/// SearchIndex.
		/// </summary>
		private int m_SearchIndex;
		#endregion

		#region Property
		public int SearchIndex
		{
			set { m_SearchIndex = value; }

			get { return m_SearchIndex; }

		}
		public delegate void SearchParamsChangedEvent(object sender, SearchParaChangeEventArgs SearchParams);
		public event SearchParamsChangedEvent OnSearchParamsChanged;
		public delegate void WndCloseEvent(object sender);
		public event WndCloseEvent OnWndClose;
		#endregion

		public SearchDialog()
		{
			InitializeComponent();
			this.SearchStr.Focus();
		}

		private void FindButton_Clicked(object sender, RoutedEventArgs e)
		{
			// IsChecked is a nullable bool, so if the box is ever in its indeterminate state, this
			// cast throws.
			bool bMatchWhole = (bool)cbMatchWholeWord.IsChecked;
			String SearchStr = this.SearchStr.Text;
			if (OnSearchParamsChanged != null)
				OnSearchParamsChanged(this, new SearchParaChangeEventArgs(SearchStr, bMatchWhole, m_SearchIndex));
			// The index is passed before it is incremented, so the first click sends 0 and the
			// second sends 1. It advances even when no handler is attached.
			m_SearchIndex++;
		}

		private void CloseClick(object sender, RoutedEventArgs e)
		{
			if (OnWndClose != null)
				OnWndClose(this);
		}

		/// <summary>
		/// Any change to the text, including typing one character, starts the match count again at
		/// 0.
		/// </summary>
		private void SearchText_Changed(object sender, TextChangedEventArgs e)
		{
			m_SearchIndex = 0;
		}

	}

	/// <summary>
	/// Holds a snapshot of the dialog's values at click time. Its setters let a handler change
	/// them, but the dialog never reads them back.
	/// </summary>
	public class SearchParaChangeEventArgs : EventArgs
	{

		#region Event Variables

		private bool m_bMatchWhole;
		private int m_SearchInedx;
		private string m_SearchStr;

		#endregion // Event Variables

		#region Constructors

		public SearchParaChangeEventArgs(string SearchStr, bool bMatchWhole, int SearchIndex)
			: base()
		{
			m_SearchStr = SearchStr;
			m_bMatchWhole = bMatchWhole;
			m_SearchInedx = SearchIndex;
		}

		#endregion // Constructors

		#region Event Properties

		public int SearchInedx
		{
			get { return m_SearchInedx; }
			set { m_SearchInedx = value; }
		}

		public bool bMatchWhole
		{
			get { return m_bMatchWhole; }
			set { m_bMatchWhole = value; }
		}

		public string SearchStr
		{
			get { return m_SearchStr; }
			set { m_SearchStr = value; }
		}

		#endregion // Event Properties
	}
}
