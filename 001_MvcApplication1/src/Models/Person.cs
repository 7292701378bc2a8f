/*
 * Defines the people records, a base person and two kinds, customers and employees, whose data
 * annotations drive display text for missing values and validation. A static list holds the sample
 * people that seed each visitor's session.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using MVCControlsToolkit.DataAnnotations;

namespace MvcApplication1.Models
{
    public class Person
    {
        [StringLength(30)]
        [Format(NullDisplayText = "no name")]
        [Required()]
        public string Name { get; set; }
        [Format(NullDisplayText = "no Surname")]
        [StringLength(80)]
        [Required()]
        public string SurName { get; set; }
        public int? Code { get; set; }
        /// <summary>
        /// Sample data shared through the static property; the controller stores this same list
        /// instance in a new session.
        /// </summary>
        static public List<Person> InitialPersons
        {
            get; set;
        }
        static Person()
        {
             // Codes 1 to 5 are all used, so the controller's next code, Count + 1, starts at 6.
             InitialPersons = new List<Person>
            {
            new Customer{Code=4, Name="Luca",  SurName="Bianchi", ContactId=1},
            new Customer{Code=5, Name= "Giulia",  SurName="Neri", ContactId=2},
            new Employed{Code=1, Name="Tom",  SurName="Baker", Department="Marketing"},
            new Employed{Code=2, Name="Marco",  SurName="Ferri", Department="Development"},
            new Employed{Code=3, Name="Sara",  SurName="Conti", Department="Marketing"}
            };
        }
        static public List<Employed> ExtractEmployed(IEnumerable<Person> persons)
        {

            // Keeps only the Employed entries, in their input order; an input with none gives an
            // empty list.
            return persons.Where(x => x is Employed).Select(x => x as Employed).ToList<Employed>();
        }
    }
    public class Employed:Person
    {
        [Required()]
        [Format(NullDisplayText="no department")]
        [StringLength(50)]
        public string Department{get; set;}
       
    }
    public class Customer:Person
    {
        [Format(NullDisplayText="no contact")]
        public int? ContactId {get; set;}
        
    }    
}
