/*
 * Serves the one page where the people list is edited, keeping the list and a next-code counter in
 * the visitor's session. A first GET seeds both from the sample data. A POST numbers any entry
 * without a code from the counter and shows the posted list again. The remaining actions are empty
 * stubs that only return a view or redirect to the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MvcApplication1.Models;

namespace MvcApplication1.Controllers
{ 
    public class PersonController : Controller
    {
        // GET: /Person/

        public ActionResult Index()
        {
            var persons = Session["persons"] as List<Person>;
            if (persons == null)
            {
                // Count + 1 works because the sample codes run from 1 to Count; with 5 samples the
                // next code is 6.
                Session["persons"] = persons = Person.InitialPersons;                
                Session["PersonNextCode"] = persons.Count + 1;
            }
            return View( new PersonViewModel { AllPersons = persons });
        }
        [HttpPost]
        public ActionResult Index(PersonViewModel vm)
        {
            // Clearing a valid ModelState lets the view render the model's values, such as newly
            // assigned codes, instead of the posted form values.
            if (ModelState.IsValid)   ModelState.Clear();
            if (vm == null) vm = new PersonViewModel();           
            int nextCode;
            if (vm.AllPersons == null)
            {                
                // With no list posted, the session starts over from the sample data and its
                // counter.
                Session["persons"] = vm.AllPersons = Person.InitialPersons;
                Session["PersonNextCode"] = vm.AllPersons.Count + 1;
            }
            else
            {
                // The counter stored by an earlier request in this session; a new or expired
                // session has none, so the next code follows the highest posted one.
                nextCode = (int?)Session["PersonNextCode"] ?? (vm.AllPersons.Max(p => p.Code) ?? 0) + 1;

                foreach (var v in vm.AllPersons)
                {
                    // New entries arrive without a code; with the counter at 6, two of them get 6
                    // and 7 and the stored counter becomes 8.
                    if (v.Code == null)
                    {
                        v.Code = nextCode;
                        nextCode++;
                    }
                }
                // The posted list and the moved counter are kept in the session.
                Session["persons"] = vm.AllPersons;
                Session["PersonNextCode"] = nextCode;
            }
            return View(vm);
        }

        // GET: /Person/Details/5

        public ActionResult Details(int id)
        {
            return View();
        }

        // GET: /Person/Create

        public ActionResult Create()
        {
            return View();
        }

        // POST: /Person/Create

        [HttpPost]
        public ActionResult Create(FormCollection collection)
        {
            try
            {
                return RedirectToAction("Index");
            }
            catch
            {
                return View();
            }
        }
        
        // GET: /Person/Edit/5
 
        public ActionResult Edit(int id)
        {
            return View();
        }

        // POST: /Person/Edit/5

        [HttpPost]
        public ActionResult Edit(int id, FormCollection collection)
        {
            try
            {
                return RedirectToAction("Index");
            }
            catch
            {
                return View();
            }
        }

        // GET: /Person/Delete/5
 
        public ActionResult Delete(int id)
        {
            return View();
        }

        // POST: /Person/Delete/5

        [HttpPost]
        public ActionResult Delete(int id, FormCollection collection)
        {
            try
            {
                return RedirectToAction("Index");
            }
            catch
            {
                return View();
            }
        }
    }
}
