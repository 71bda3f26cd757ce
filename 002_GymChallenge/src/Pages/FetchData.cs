/*
 * Test page at /test that shows a Syncfusion tab control with one Grid tab listing in-memory
 * sample orders, plus a button that inserts a Schedule tab. The tab control instance is captured
 * into TabObj during rendering, and OnAddItem uses it to add tabs at run time rather than through
 * the render tree. The nested classes and lists are sample data defined inside the page.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Buttons;
using Syncfusion.Blazor.Grids;
using Syncfusion.Blazor.Navigations;
using Syncfusion.Blazor.Schedule;

namespace GymChallenge.Pages
{
    [Route("/test")]
    public class FetchData : ComponentBase
    {
        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so it is null until the first render;
        /// OnAddItem depends on it.
        /// </summary>
        private SfTab TabObj;
        /// <summary>
        /// Holds only the list passed to the latest AddTab call.
        /// </summary>
        private List<TabItem> TabData;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SfButton>(0);
            // The parameterless OnAddItem fits because EventCallback.Factory accepts an Action and
            // drops the mouse event arguments.
            builder.AddAttribute(1, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAddItem));
            builder.AddAttribute(2, "Content", "Add Tab");
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n");
            builder.OpenComponent<SfTab>(4);
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(tabBuilder =>
            {
                tabBuilder.OpenComponent<TabItems>(7);
                tabBuilder.AddAttribute(8, "ChildContent", (RenderFragment)(itemsBuilder =>
                {
                    itemsBuilder.OpenComponent<TabItem>(10);
                    itemsBuilder.AddAttribute(11, "HeaderTemplate", (RenderFragment)(headerBuilder =>
                    {
                        headerBuilder.AddContent(12, "Grid");
                    }));
                    itemsBuilder.AddAttribute(13, "ContentTemplate", (RenderFragment)(contentBuilder =>
                    {
                        contentBuilder.OpenComponent<SfGrid<Order>>(15);
                        // The grid is bound to the Orders field; no columns are declared here.
                        contentBuilder.AddAttribute(16, "DataSource", Orders);
                        contentBuilder.CloseComponent();
                    }));
                    itemsBuilder.CloseComponent();
                }));
                tabBuilder.CloseComponent();
            }));
            // Captures the SfTab instance; the capture has to sit between opening and closing the
            // component it refers to.
            builder.AddComponentReferenceCapture(20, value => TabObj = (SfTab)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Each click builds a new one-item list and inserts it at index 0, so repeated clicks
        /// stack more Schedule tabs at the front.
        /// </summary>
        public void OnAddItem()
        {
            TabData = new List<TabItem>() {
            new TabItem() {
                Header = new TabHeader() { Text = "Schedule" },
                ContentTemplate = ScheduleContent,
            }};
            TabObj.AddTab(TabData, 0);
        }

        /// <summary>
        /// A field initializer, so it cannot use instance members; it renders a nested fragment
        /// holding an SfSchedule&lt;object&gt; with no parameters.
        /// </summary>
        public RenderFragment ScheduleContent = delegate (RenderTreeBuilder builder)
        {
            builder.AddContent(1, (RenderFragment)(scheduleBuilder =>
            {
                scheduleBuilder.OpenComponent<SfSchedule<object>>(21);
                scheduleBuilder.CloseComponent();
            }));
        };

        public class EmployeeData
        {
            public int? EmployeeID { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string Title { get; set; }
            public string Country { get; set; }
        }

        /// <summary>
        /// Six sample employees with EmployeeID 1001 to 1006.
        /// </summary>
        private List<EmployeeData> Employees = new List<EmployeeData> {
            new EmployeeData() { EmployeeID= 1001, FirstName= "Nancy", LastName= "Fuller", Title= "Sales Representative", Country= "USA" },
            new EmployeeData() { EmployeeID= 1002, FirstName= "Andrew", LastName= "Davolio", Title= "Vice President", Country= "UK" },
            new EmployeeData() { EmployeeID= 1003, FirstName= "Janet", LastName= "Leverling", Title= "Sales", Country= "UK" },
            new EmployeeData() { EmployeeID= 1004, FirstName= "Margaret", LastName= "Peacock", Title= "Sales Manager", Country= "UAE" },
            new EmployeeData() { EmployeeID= 1005, FirstName= "Steven", LastName= "Buchanan", Title= "Inside Sales Coordinator", Country= "USA" },
            new EmployeeData() { EmployeeID= 1006, FirstName= "Smith", LastName= "Steven", Title= "HR Manager", Country= "UAE" },
        };

        /// <summary>
        /// Fourteen sample orders shown in the grid; EmployeeID points at the employees above, but
        /// orders 12 and 13 use 1007 and 1008, which have no employee entry.
        /// </summary>
        private List<Order> Orders = new List<Order>
        {
            new Order() {EmployeeID = 1001, OrderID = 1, CustomerName = "Nancy", ShipCountry = "USA" },
            new Order() {EmployeeID = 1001, OrderID = 2, CustomerName = "Steven", ShipCountry = "UR" },
            new Order() {EmployeeID = 1002, OrderID = 3, CustomerName = "Smith", ShipCountry = "UK" },
            new Order() {EmployeeID = 1002, OrderID = 4, CustomerName = "Smith", ShipCountry = "USA" },
            new Order() {EmployeeID = 1003, OrderID = 5, CustomerName = "Nancy", ShipCountry = "ITA" },
            new Order() {EmployeeID = 1003, OrderID = 6, CustomerName = "Nancy", ShipCountry = "UK" },
            new Order() {EmployeeID = 1003, OrderID = 7, CustomerName = "Steven", ShipCountry = "GER" },
            new Order() {EmployeeID = 1004, OrderID = 8, CustomerName = "Andrew", ShipCountry = "GER" },
            new Order() {EmployeeID = 1005, OrderID = 9, CustomerName = "Fuller", ShipCountry = "USA" },
            new Order() {EmployeeID = 1006, OrderID = 10, CustomerName = "Leverling", ShipCountry = "UAE" },
            new Order() {EmployeeID = 1006, OrderID = 11, CustomerName = "Margaret", ShipCountry = "KEN" },
            new Order() {EmployeeID = 1007, OrderID = 12, CustomerName = "Buchanan", ShipCountry = "GER" },
            new Order() {EmployeeID = 1008, OrderID = 13, CustomerName = "Nancy", ShipCountry = "USA" },
            new Order() {EmployeeID = 1006, OrderID = 14, CustomerName = "Andrew", ShipCountry = "UAE" }
        };

        /// <summary>
        /// Row type for the grid; the nullable ints allow an order without an ID.
        /// </summary>
        public class Order
        {
            public int? EmployeeID { get; set; }
            public int? OrderID { get; set; }
            public string CustomerName { get; set; }
            public string ShipCountry { get; set; }
        }
    }
}
