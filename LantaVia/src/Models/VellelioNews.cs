/*
 * News item read from the service's news table, with display helpers for a formatted creation time
 * and a shortened preview.
 */
using System;

namespace LantaVia.Models
{
	public class VellelioNews
	{
		public string id {
			get;
			set;
		}

		public string NewsHeader {
			get;
			set;
		}

		private string _story;

		public string NewsDetails {
			get {
				return _story;
			}
			set {
				_story = value;
			}
		}

		public DateTime CreatedDt {
			get;
			set;
		}

		public string CreatedDate { get { return CreatedDt.ToString("dd/MM/yyyy hh:mm:ss tt"); } }

		/// <summary>
		/// Text over 50 characters becomes its first 47 characters plus four dots, so 60 characters
		/// yield 51; text of 50 or fewer is kept whole.
		/// </summary>
		public string StoryLine { get { 
				string storylinecontent = NewsDetails;
				if (storylinecontent.Length > 50) {
					storylinecontent = storylinecontent.Substring (0, 47) + "....";
				}
				return storylinecontent;
			} }


	}
}
