using System;

namespace EPortoCoreLib.Data
{
   ///<summary>
   ///Represents a data class for a Country object
   ///</summary>
    [Serializable()]
    public class Country
    {
        #region constants

        /// <summary>
        /// A new Country starts as unknown: id -1, name "Unbekannt", zone 0.
        /// </summary>
        public const int UNKNOWN_COUNTRY_ID = -1;

        public const int UNKNOWN_COUNTRY_ZONE = 0;

        public const string UNKNOWN_COUNTRY_NAME = "Unbekannt";

        #endregion

        #region member variables

        private int id = UNKNOWN_COUNTRY_ID;
   		private string name = UNKNOWN_COUNTRY_NAME;
   		private string iso3 = string.Empty;
   		private int zone;

        #endregion

        #region getter and setter methods

        /// <summary>
   		/// Gets or sets the id
   		/// </summary>
   		public int Id
       	{
           	get { return id; }
           	set 
           	{ 
           	    // Clamps anything below -1 to -1, e.g. -5 becomes -1; 0 and up are kept.
           	    if ( value < -1 ) // Unbekanntes Land
   					id = -1;
   				else
   					id = value; 
           	}
       	}

   		/// <summary>
   		/// Gets or sets the name
   		/// </summary>
   		public string Name
       	{
           	get { return name; }
           	set 
           	{ 
           	    // Null or empty is ignored and the previous name stays, so Name is never null.
           	    if ( !string.IsNullOrEmpty(value) )
   					name = value; 
           	}
       	}

   		/// <summary>
   		/// Gets or sets the Iso3
   		/// </summary>
   		public string Iso3
       	{
           	get { return iso3; }
           	set 
           	{ 
           	    // Accepts any value, including null.
           	    iso3 = value; 
           	}
       	}

   		/// <summary>
   		/// Gets or sets the Zone
   		/// </summary>
   		public int Zone
       	{
           	get { return zone; }
           	set 
           	{ 
           	    // Negative zones are clamped to 0, e.g. -3 becomes 0.
           	    if ( value < 0 )		//Zone 0 entspricht Unbekanntem Land
   					zone = 0;
   				else
   					zone = value; 				
           	}
       	}

   		
   		#endregion

        #region constructors

        public Country()
        {}

   		/// <summary>
        /// Erstellt ein neues Land-Objekt mit der angegebenen Land-Id
        /// und dem angegebenen Land-Namen.
        /// </summary>
   		/// <param name="id">Die ID des neuen Landes</param>
   		/// <param name="name">Der Name des neuen Landes</param>
   		public Country(int id, string name)
   		{
   			Id = id;
   			Name = name;
   		}
   		
   		/// <summary>
        /// Erstellt ein neues Land-Objekt mit der angegebenen Land-Id,
        /// dem angegebenen Land-Namen, der angegebenen 3-Punkt-Zeichen lange
        /// Iso3-Ländernamens-Abkürzung und der Preiszone des Landes.
        /// </summary>
   		/// <param name="id">Die ID des neuen Landes</param>
   		/// <param name="name">Der Name des neuen Landes</param>
   		/// <param name="iso3">Die 3-Zeichen lange Abkürzung des Landes</param>
   		/// <param name="zone">Die Preiszonen-Nr des neuen Landes</param>
   		public Country(int id, string name, string iso3, int zone)
   		{
   			Id = id;
   			Name = name;
   			Iso3 = iso3;
   			Zone = zone;
   		}

        #endregion

        /// <summary>
        /// The country combo box shows the name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
