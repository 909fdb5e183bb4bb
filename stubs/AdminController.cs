// Stand-in for BELNOLIO.Adk.AdminController, the maker's wrapper around Visma Administration's ADK (a
// Windows DLL that can't run here). A company is one XML file, company.xml, in the company folder:
// its customers, its articles (a parcel lists its components) and the documents the program creates.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace BELNOLIO.Adk
{
    public class AdminController
    {
        public const string CompanyFileName = "company.xml";

        public static readonly AdminController _Instance = new AdminController();

        static readonly XmlSerializer serializer = new XmlSerializer(typeof(AdkCompany));

        string companyFile;
        AdkCompany company;

        public void ConnectToAdk(string companyPath)
        {
            var file = Path.Combine(companyPath ?? String.Empty, CompanyFileName);
            if (!File.Exists(file))
                throw new Exception(String.Format("Hittar inget Visma-företag i mappen {0}.", companyPath));

            using (var stream = File.OpenRead(file))
                company = (AdkCompany)serializer.Deserialize(stream);
            companyFile = file;
        }

        public void DisconnectFromAdk()
        {
            company = null;
        }

        /// <summary>Null when Visma has no such customer.</summary>
        public AdkCustomer GetCustomer(string number)
        {
            return company.Customers.FirstOrDefault(c => c.Number == number);
        }

        /// <summary>Null when Visma has no such article.</summary>
        public AdkArticle GetArticle(string number)
        {
            return company.Articles.FirstOrDefault(a => a.Number == number);
        }

        /// <summary>The articles whose number starts with the prefix, in Visma's order.</summary>
        public AdkArticle[] FindArticles(string numberPrefix)
        {
            return company.Articles.Where(a => a.Number.StartsWith(numberPrefix, StringComparison.Ordinal)).ToArray();
        }

        /// <summary>
        /// Writes the document with the next free number of its kind, saves the company and returns
        /// the number.
        /// </summary>
        public long CreateDocument(string kind, string customerNumber, AdkDocumentRow[] rows)
        {
            if (GetCustomer(customerNumber) == null)
                throw new Exception(String.Format("Kunden {0} finns inte i Visma.", customerNumber));

            var document = new AdkDocument
            {
                Kind = kind,
                Number = company.Documents.Where(d => d.Kind == kind).Select(d => d.Number).DefaultIfEmpty(0).Max() + 1,
                CustomerNumber = customerNumber,
                Rows = rows.ToList()
            };
            company.Documents.Add(document);

            using (var stream = File.Create(companyFile))
                serializer.Serialize(stream, company);
            return document.Number;
        }
    }

    [XmlRoot("Company")]
    public class AdkCompany
    {
        public List<AdkCustomer> Customers = new List<AdkCustomer>();
        public List<AdkArticle> Articles = new List<AdkArticle>();
        public List<AdkDocument> Documents = new List<AdkDocument>();
    }

    [XmlType("Customer")]
    public class AdkCustomer
    {
        [XmlAttribute] public string Number;
        [XmlAttribute] public string Name;
        [XmlAttribute] public string OrganisationNumber;
    }

    [XmlType("Article")]
    public class AdkArticle
    {
        [XmlAttribute] public string Number;
        [XmlAttribute] public string Name;
        /// <summary>Empty unless the article is a parcel.</summary>
        [XmlElement("Component")] public List<AdkComponent> Components = new List<AdkComponent>();
    }

    public class AdkComponent
    {
        [XmlAttribute] public string ArticleNumber;
        [XmlAttribute] public double Quantity;
    }

    [XmlType("Document")]
    public class AdkDocument
    {
        /// <summary>Order or Offer; each kind is numbered on its own.</summary>
        [XmlAttribute] public string Kind;
        [XmlAttribute] public long Number;
        [XmlAttribute] public string CustomerNumber;
        [XmlElement("Row")] public List<AdkDocumentRow> Rows = new List<AdkDocumentRow>();
    }

    public class AdkDocumentRow
    {
        public string ArticleNumber;
        public string Text;
        public double? Quantity;
        /// <summary>For a parcel component: the row number (from 1) of its parcel head.</summary>
        public int? HeadRow;
    }
}
