/*
 * Helpers for report output. One method saves an object through DPSerializer as a saved report.
 * Others write and read whole text files, and one parses a XAML file into an Animatable. The rest
 * build WPF fixed documents from Canvas elements. Each canvas goes through SetUpPage into a
 * FixedPage sized to it, is wrapped in a PageContent and added to a FixedDocument. That document
 * is referenced from a one-document FixedDocumentSequence. File errors are passed to
 * ExceptionHandler.ThrowException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Xml;
using Net.DalbeTor.SOLLETIX.Common;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
	/// <summary>
	///   Class that contain various helper method to help the XAML Serialization
	/// </summary>
	public class xamlserial
	{
		public static bool IsSaveCADModelForRV = false;

		public xamlserial()
		{ }

        /// <summary>
        /// This method saves an object as a saved report file.
        /// calls the save method of the serializer object
        /// </summary>
        /// <param name="filename">the name of the file to create</param>
        /// <param name="SaveObj">the object that have to be save</param>
        public void SaveObjToFile(string filename, object SaveObj)
		{
            DPSerializer serializer = new DPSerializer();
            // FileType must be set before Save so the output is written as a saved report.
            serializer.FileType = DPFileType.SavedReport;

            // Save takes an array of objects, so the single object is wrapped in a one-element
            // array.
            object[] o = new object[] { SaveObj };

            serializer.Save(filename, o);
        }

		/// <summary>
		/// Saving XAML string into file.
		/// </summary>
		/// <param name="xamlFilename"></param>
		/// <param name="str"></param>
		public void SaveStrToFile(string xamlFilename, string str)
		{
			// The existing file is deleted first because the writer below opens in append mode;
			// without the delete, new text would follow the old contents.
			if (File.Exists(xamlFilename))
			{
				File.Delete(xamlFilename);
			}
			try
			{
				StreamWriter                writer = new StreamWriter(xamlFilename, true);
				
				writer.Write(str);
				writer.Close();
			}
			catch (Exception err)
			{
				// Open and write errors are handed to the shared exception handler instead of
				// propagating from here directly.
				ExceptionHandler.ThrowException(err);
			}
		}
		
		/// <summary>
		/// Returns null when the file does not exist or GetStrFromFile yields null. If the parsed
		/// root is not an Animatable, the cast throws InvalidCastException.
		/// </summary>
		public Animatable LoadSolidXaml(string xamlFilename)
		{
			Animatable object_animatable = null;

			if (File.Exists(xamlFilename))
			{
				string strObj = GetStrFromFile(xamlFilename);

				if (strObj != null)
				{
					object_animatable = (Animatable)XamlReader.Load(XmlReader.Create(new StringReader(strObj)));
				}
			}
			return object_animatable;
		}

		/// <summary>
		///   Get string from a file.
		///   Format xaml
		/// </summary>
		/// <param name="xamlFilename"></param>
		/// <returns></returns>
		public string GetStrFromFile(string xamlFilename)
		{
			// Stays null if opening or reading fails and the exception handler returns control
			// here.
			string s = null;

			try
			{
				StreamReader readFile = File.OpenText(xamlFilename);
				
				s = readFile.ReadToEnd();
				readFile.Close();
			}
			catch (Exception err)
			{
				ExceptionHandler.ThrowException(err);
			}

			return s;
		}
		
		/// <summary>
		/// Non-Canvas elements in the list are skipped by CreateFixedDocument, so each page comes
		/// from one Canvas, in list order.
		/// </summary>
		public static FixedDocumentSequence CreateFixedDocumentSequencefromUi(List<FrameworkElement> element)
		{
			FixedDocumentSequence         fixedDocSeq = new FixedDocumentSequence();
			FixedDocument                 fixDoc      = new FixedDocument();
			DocumentReference             docRef      = new DocumentReference();
			
			fixDoc = CreateFixedDocument(element);
			
			// SetDocument is called between BeginInit and EndInit so the reference is fully set up
			// before it is added to the sequence.
			docRef.BeginInit();
			docRef.SetDocument(fixDoc);
			docRef.EndInit();
			
			((IAddChild)fixedDocSeq).AddChild(docRef);
			return fixedDocSeq;
		}

		/// <summary>
		///   Create a fixed document sequence from a list of page content.
		/// </summary>
		/// <param name="pageContents">The pages content of a document.</param>
		/// <returns></returns>
		public static FixedDocumentSequence CreateFixedDocumentSequencefromUi(List<PageContent> pageContents)
		{
			FixedDocumentSequence         fixedDocSeq = new FixedDocumentSequence();
			FixedDocument                 fixDoc      = new FixedDocument();
			DocumentReference             docRef      = new DocumentReference();
			
			foreach (PageContent pageCnt in pageContents)
			{
				((IAddChild)fixDoc).AddChild(pageCnt);
			}

			docRef.BeginInit();
			docRef.SetDocument(fixDoc);
			docRef.EndInit();

			((IAddChild)fixedDocSeq).AddChild(docRef);
			return fixedDocSeq;
		}

        
		/// <summary>
		/// The canvas is pinned at the page origin, and the page takes the canvas's own Width and
		/// Height. These must be set explicitly, because an unset size is NaN and Measure rejects
		/// NaN. An 816 by 1056 canvas gives an 816 by 1056 page. Measure, Arrange and UpdateLayout
		/// lay the page out even though it sits in no window. A canvas that already has a parent
		/// cannot be added here.
		/// </summary>
		private static void SetUpPage(FixedPage fixedPage, Canvas pageElement)
		{
			FixedPage.SetLeft(pageElement, 0);
			FixedPage.SetTop(pageElement, 0);

			double pageWidth  = pageElement.Width;
			double pageHeight = pageElement.Height;
			
			fixedPage.Width    = pageWidth;
			fixedPage.Height   = pageHeight;
			fixedPage.Children.Add(pageElement);
			
			Size                          pageSize  = new Size(pageWidth, pageHeight);
			
			fixedPage.Measure(pageSize);
			fixedPage.Arrange(new Rect(new Point(), pageSize));
			fixedPage.UpdateLayout();
		}
		
		/// <summary>
		/// Returns null only for an empty list; a list with no Canvas in it yields an empty
		/// document instead.
		/// </summary>
		private static FixedDocument CreateFixedDocument(List<FrameworkElement> DocumentPages)
		{
			if (DocumentPages.Count == 0)
			{
				return null;
			}
			FixedDocument                 fixedDoc  = new FixedDocument();
			
			foreach (FrameworkElement userPage in DocumentPages)
			{
				PageContent               pageContent = new PageContent();
				FixedPage                 fixedPage   = new FixedPage();
				
				Canvas                    pageElement = userPage as Canvas;
				
				if (pageElement != null)
				{
					SetUpPage(fixedPage, pageElement);
					
					pageContent.BeginInit();
					((IAddChild)pageContent).AddChild(fixedPage);
					pageContent.EndInit();
					
					((IAddChild)fixedDoc).AddChild(pageContent);
				}
			}
			return fixedDoc;
		}
		
		/// <summary>
		/// Returns null when the element is not a Canvas; otherwise builds one laid-out page, ready
		/// for the PageContent overload of CreateFixedDocumentSequencefromUi.
		/// </summary>
		public static PageContent CreatePageContent(FrameworkElement element)
		{
			PageContent     pageContent = new PageContent();
			FixedPage         fixedPage   = new FixedPage();

			Canvas                    pageElement = element as Canvas;
			
			if (pageElement == null)
			{
				return null;
			}
			SetUpPage(fixedPage, pageElement);
			
			pageContent.BeginInit();
			((IAddChild)pageContent).AddChild(fixedPage);
			pageContent.EndInit();
			
			return pageContent;
		}
	}
}
