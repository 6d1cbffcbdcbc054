/*
 * token splits a string on any of the delimiter characters (a space by default), drops empty
 * pieces, and returns the rest in order through nextToken, which gives an empty string once they
 * run out.
 */
using System;

namespace ValnoNo
{
	
	public class token{
		
		public token(string strdata)	{
			init(strdata, " ");
		}

		public token(string strdata, string delim)	{
			init(strdata, delim);
		}
		
		private void init(string strdata, string delim)	{
			data = strdata;
			delimeter = delim;
			// Each delimiter character splits separately, so adjacent delimiters yield empty
			// strings, which the loop below removes.
			temptk = data.Split(delimeter.ToCharArray());
			
			System.Collections.ArrayList tempvec = new System.Collections.ArrayList();
			for (int i=0;i<temptk.Length;i++){
				if(temptk[i].CompareTo("") != 0){
					tempvec.Add(temptk[i]);
				}
			}
			
			tokens = new string[tempvec.Count];
			for (int i=0;i<tempvec.Count;i++){
				tokens[i] = tempvec[i].ToString();
			}
			
			index = 0;
		}
		
		public bool hasTokens(){
			return index < tokens.Length ;
		}
		public string nextToken(){
			if(index < tokens.Length )
				return tokens[index++];
			else
				return "";
		}
		
		/// <summary>
		/// Returns the total count, not the number still unread.
		/// </summary>
		public int countTokens(){
			return tokens.Length;
		}
		
		private string data;
		private string delimeter;
		private string[] tokens;
		private string[] temptk;
		private int index;
	}
}
