/*
 * Data holder pairing a form id with its content pages; the list stays null until assigned.
 */
using GraphQL.Common;
using System.Collections.Generic;
namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class Form
    {

        public int id { get; set; }
        public List<ContentPage> contentPages { get; set; }
        public string __typename { get; set; }

    }

}
