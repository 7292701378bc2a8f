/*
 * View model that carries the whole people list to and from the page.
 */
using System.Collections.Generic;
using System.Web;

namespace MvcApplication1.Models
{
    public class PersonViewModel
    {
        public List<Person> AllPersons { get; set; }

    }
}
