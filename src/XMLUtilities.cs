using System;
using System.Collections;
using System.Security;
using System.Xml;

namespace ValnoNo
{
	/// <summary>
	/// Support class for working with XML document
	/// </summary>
	public class XMLUtilities
	{

		//Result
		public String result;

		//Array for saving last element opened
		ArrayList startElements;


		/// <summary>
		/// Constructor
		/// </summary>
		public XMLUtilities()
		{
			result = "";
			startElements = new ArrayList();
		}


		/// <summary>
		/// Writing element scheme
		/// </summary>
		/// <param name="ele"></param>
		public void WriteStartElement(String ele)
		{
			startElements.Add(ele);
			// The element name is pushed so WriteEndElement can close elements in reverse order.
			result = result + "<" + ele + ">";
		}


		/// <summary>
		/// Writing closed element scheme
		/// </summary>
		public void WriteEndElement()
		{
			// Calling this with no open element throws an ArgumentOutOfRangeException.
			int lastItem = startElements.Count - 1;

			String tmp = startElements[lastItem].ToString();
			result = result + "</" + tmp + ">";

			startElements.RemoveAt(lastItem);
		}


		/// <summary>
		/// Writing attribute scheme
		/// </summary>
		public void WriteAttribute(String att, String value)
		{
			// Values are escaped so quotes, angle brackets or ampersands in them keep the
			// output well formed.
			string att_value = " " + att + "=\"" + SecurityElement.Escape(value) + "\"";


			// The last character is taken to be the '>' of a start tag, so this is only valid
			// straight after WriteStartElement or another WriteAttribute.
			result = result.Substring(0, result.Length - 1);
			result = result + att_value + ">";
		}


		/// <summary>
		/// Writign simple element scheme
		/// </summary>
		/// <param name="ele"></param>
		/// <param name="value"></param>
		public void WriteElementString(String ele, String value)
		{
			result = result + "<" + ele + ">";
			result += SecurityElement.Escape(value);
			result = result + "</" + ele + ">";
		}


		/// <summary>
		/// Writing a string
		/// </summary>
		/// <param name="value"></param>
		public void WriteString(String value)
		{
			result += value;
		}


		/// <summary>
		/// Getting result
		/// </summary>
		/// <returns></returns>
		public String getStringResult()
		{
			return result;
		}


		/// <summary>
		/// Getting an XMLResult
		/// </summary>
		/// <returns></returns>
		public XmlDocument getXMLDocument()
		{
			XmlDocument result = new XmlDocument();
			// LoadXml throws when the text is not well formed, for example while elements are
			// still open.
			result.LoadXml(this.result);

			return result;
		}
	}
}
