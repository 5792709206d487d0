using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using EPortoCoreLib.Data;
using EPortoCoreLib.Database;

namespace EPortoCoreLib.Classes.Updater
{
    /// <summary>
    /// Reads product data from the online CSV file and imports it into the DB
    /// </summary>
    public class ProductImport : Store
    {
        /// <summary>
        /// Backing field for "CsvUrl"
        /// </summary>
        private string csvUrl = String.Empty;

        /// <summary>
        /// URL for Downloading the products CSV file
        /// </summary>
        public string CsvUrl
        {
            get
            {
                return csvUrl;
            }
            set
            {
                csvUrl = value;
            }
        }

        /// <summary>
        /// Content of the CSV file
        /// </summary>
        private string[] csv;

        public string[] Csv
        {
            get
            {
                return csv;
            }
            set
            {
                csv = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="csvUrl">URL for Downloading the products CSV file</param>
        public ProductImport(string csvUrl)
        {
            this.CsvUrl = csvUrl;
        }

        /// <summary>
        /// Download the whole product collection from the 
        /// internet, interpret it and save it in the database.
        /// The returned sequence reports the import steps. The parameter stepwise only serves for 
        /// simulatenously showing the progress in a progress bar
        /// </summary>
        /// <param name="stepwise">Indicates if the progress should be shown in % in a progress bar</param>
        public System.Collections.IEnumerable Execute(bool stepwise)
        {
            #region init

            // The product list and both dictionaries share object instances, so the Ids that the
            // write steps assign to extra services and product types are later read through the
            // products and product types that reference them.
            List<Product> productList = new List<Product>();
            Dictionary<string, ExtraService> extraServicesDict = new Dictionary<string, ExtraService>();
            Dictionary<string, ProductType> productTypesDict = new Dictionary<string, ProductType>();

            #endregion

            #region loading CSV

            Log.Info("Download CSV file");

            DownloadCsv();

            // Each finished step yields 1, eight times in all, and a final 0 marks the end, so a
            // progress bar can add one unit per step.
            if (stepwise) yield return 1;

            #endregion

            #region convert CSV content 

            Log.Info("Product Import");

            // Parsing happens before the reset, so a failed download or a malformed line throws
            // while the existing tables are still intact.
            Import(ref productList, ref extraServicesDict, ref productTypesDict);

            if (stepwise) yield return 1;

            #endregion

            #region reset DB

            Log.Info("Reset DB");

            // From here on the tables are empty until all write steps succeed; a failure in a
            // later step leaves a partially filled catalogue.
            ResetDB();

            if (stepwise) yield return 1;

            #endregion

            #region Write data to DB

            Log.Info("Write ExtraServices to DB");

            // Extra services and product types must be written before products, because AddNode
            // assigns the Ids that the products and link tables refer to.
            WriteExtraServicesToDB(ref extraServicesDict);

            if (stepwise) yield return 1;

            Log.Info("Write ProductTypes to DB");

            WriteProductTypesToDB(ref productTypesDict);

            if (stepwise) yield return 1;

            Log.Info("Write Products to DB");

            // Products read ProductType.Id, so this must follow WriteProductTypesToDB.
            WriteProductsToDB(ref productList);

            if (stepwise) yield return 1;

            Log.Info("Write ProductTypeExtraServices to DB");

            // The link tables come last because they need the Ids of both sides.
            WriteProductTypeExtraServicesToDB(ref productTypesDict);

            if (stepwise) yield return 1;

            Log.Info("Write ProductExtraServices to DB");

            WriteProductExtraServicesToDB(productList);

            if (stepwise) yield return 1;

            #endregion

            #region end

            if (stepwise) yield return 0;

            #endregion
        }

        /// <summary>
        /// Download the whole product collection from the 
        /// internet, interpret it and save it in the database.
        /// </summary>
        public void Execute()
        {
            // Execute(bool) is an iterator, so none of its steps run until it is enumerated;
            // draining it here runs the whole import.
            foreach (object step in this.Execute(false))
            {
            }
        }

        /// <summary>
        /// Download the CSV file and save it in the given directory with a
        /// unique name
        /// </summary>
        private void DownloadCsv()
        {
            Log.Debug("ProductImport.DownloadCsv");

            if (String.IsNullOrEmpty(CsvUrl)) throw new ArgumentException("No csv url available");

            // Dateiname
            string filename = "pplCsv.txt";

            // Download directory: the internet cache folder
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);

            // full directory and file path
            string path = Path.Combine(dir, filename);

            //  delete the file if it already exists
            if (File.Exists(path))
            {
                // Removing the old file first means a failed download cannot leave a stale
                // catalogue to be read below.
                File.Delete(path);
            }

            // Download the file
            try
            {
                // Download errors of these three kinds are only logged; the missing file then
                // surfaces as the FileNotFoundException below.
                NetHelper.DownloadFile(CsvUrl, path);
            }
            catch (WebException webex)
            {// if it dosen't exist, just go on
                Log.Error(webex);
            }
            catch (ArgumentException argex)
            {// if it dosen't exist, just go on
                Log.Error(argex);
            }
            catch (NotSupportedException notSuppEx)
            {// if it dosen't exist, just go on
                Log.Error(notSuppEx);
            }

            // Store the content of the CSV file in a string array
            if (File.Exists(path))
            {
                // The file is read as Windows-1252 so that German umlauts in names and
                // descriptions decode correctly.
                Csv = System.IO.File.ReadAllLines(path, Encoding.GetEncoding("Windows-1252"));
            }
            else
                throw new System.IO.FileNotFoundException("Downloaded CSV file couldn't be read.");

        }

        /// <summary>
        /// Read the CSV content and fill the product
        /// list with the product data
        /// </summary>
        /// <param name="productList">List of products</param>
        private void Import(ref List<Product> productList, ref Dictionary<string, ExtraService> extraServicesDict, ref Dictionary<string, ProductType> productTypesDict)
        {
            // Called only after DownloadCsv has filled Csv; an empty file stops the import before
            // any table is cleared.
            if (Csv == null || Csv.Length == 0) throw new ArgumentException("No Csv array available");

            Product tempProduct = null;
            ProductType tempProductType = null;
            List<ExtraService> tempExtraServiceList = null;
            string[] lineContent = new string[] { };
            string[] extraServices = new string[] { };
            Int32 lineCounter = 0;

            // file structure according to:
            //downloads.produkt.deutschepost.de/websource/gxcmsdav/pdf/PPL_Produktkatalog.pdf

            int skipped = 0;

            // Every line, including a header, must have at least 43 fields when column 28 is "1",
            // and at least 29 otherwise, or indexing throws and the import aborts.
            foreach (string s in Csv)
            {
                // Split the line into portions
                lineContent = s.Split(';');

                // Rows whose column 28 is not "1" are counted as skipped rather than imported,
                // which also drops a header line.
                lineCounter++;

                #region products

                // if the product is usable
                if (lineContent[28].Equals("1"))
                {
                    // instanciate product
                    tempProduct = new Product();

                    // Name
                    tempProduct.Name = lineContent[4];

                    // Price, the string uses the German number format
                    string price = lineContent[5];

                    // convert into to Int32
                    tempProduct.Price = (Int32)(Convert.ToDecimal(price, new System.Globalization.CultureInfo("de-DE")) * 100);

                    // PPL ID
                    tempProduct.PplId = Convert.ToInt32(lineContent[2], System.Globalization.CultureInfo.CurrentCulture);

                    // Description
                    tempProduct.Description = lineContent[41];

                    // Link
                    tempProduct.Link = lineContent[42];

                    // trim description
                    if (!String.IsNullOrEmpty(tempProduct.Description))
                    {
                        // Surrounding quotes are stripped because the line is split on ';' without
                        // CSV quote handling.
                        tempProduct.Description = tempProduct.Description.Trim('"');
                    }
                    
                    // subordinated product: Int32 country zone (2: EU, 3: WORLD) - ProductType
                    // We have to check, if we already created the product type, in this case
                    // only update the dictionary entry, otherwise create a new one.

                    // Get the prodct type
                    string productTypeName = lineContent[6].Trim();

                    // Is the product type allready exising?
                    if (!productTypesDict.ContainsKey(productTypeName))
                    {
                        // Only the first row of a product type sets its zone, base price and size
                        // limits; later rows with the same name reuse that entry unchanged.
                        Log.Debug("Found product: " + productTypeName);

                        // instantiate new product type
                        tempProductType = new ProductType();

                        // Name
                        tempProductType.Name = productTypeName;

                        // country zone
                        tempProductType.CountryZone = Convert.ToInt32(lineContent[3], System.Globalization.CultureInfo.CurrentCulture);

                        // Base price
                        string basePrice = lineContent[7];
                        // Prices are stored as integer cents: "1,45" parsed as de-DE gives 1.45,
                        // times 100 gives 145. The cast truncates any fraction of a cent.
                        tempProductType.BasePrice = (Int32)(Convert.ToDecimal(basePrice, new System.Globalization.CultureInfo("de-DE")) * 100);

                        // MaxDiameter
                        tempProductType.MaxDiameter = Convert.ToInt32(lineContent[23], System.Globalization.CultureInfo.CurrentCulture);

                        // MaxHeight
                        tempProductType.MaxHeight = Convert.ToInt32(lineContent[19], System.Globalization.CultureInfo.CurrentCulture);

                        // MaxLength
                        tempProductType.MaxLength = Convert.ToInt32(lineContent[17], System.Globalization.CultureInfo.CurrentCulture);

                        // MaxWeight
                        tempProductType.MaxWeight = Convert.ToInt32(lineContent[21], System.Globalization.CultureInfo.CurrentCulture);

                        // MaxWidth
                        tempProductType.MaxWidth = Convert.ToInt32(lineContent[18], System.Globalization.CultureInfo.CurrentCulture);

                        // MinDiameter
                        tempProductType.MinDiameter = Convert.ToInt32(lineContent[22], System.Globalization.CultureInfo.CurrentCulture);

                        // MinHeight
                        tempProductType.MinHeight = Convert.ToInt32(lineContent[16], System.Globalization.CultureInfo.CurrentCulture);

                        // MinLength
                        tempProductType.MinLength = Convert.ToInt32(lineContent[14], System.Globalization.CultureInfo.CurrentCulture);

                        // MinWeight
                        tempProductType.MinWeight = Convert.ToInt32(lineContent[20], System.Globalization.CultureInfo.CurrentCulture);

                        // MinWidth
                        tempProductType.MinWidth = Convert.ToInt32(lineContent[15], System.Globalization.CultureInfo.CurrentCulture);

                        // The key is the trimmed name, so names differing only in surrounding
                        // spaces map to the same type.
                        productTypesDict.Add(productTypeName, tempProductType);
                    }

                    // Product type
                    tempProduct.ProductType = productTypesDict[productTypeName];

                    // Extra services
                    extraServices = lineContent[8].Split('+');

                    // if there is at least one extra service included
                    if (extraServices.Length != 0 && !extraServices[0].ToLower().Equals("keine"))
                    {
                        // try to find the extra service within the dictionary
                        // otherwise create a new one;
                        tempExtraServiceList = new List<ExtraService>();

                        // add every extra service to the dictionary
                        foreach (string extraService in extraServices)
                        {
                            // Entries such as "A + B" are trimmed so the same service is keyed
                            // identically across rows; empty pieces from a trailing '+' are
                            // skipped.
                            string trimmedExtraService = extraService.Trim();

                            if (!String.IsNullOrEmpty(trimmedExtraService))
                            {
                                if (!extraServicesDict.ContainsKey(trimmedExtraService))
                                {
                                    // One shared ExtraService instance per name, so the Id
                                    // assigned when writing extra services applies to every
                                    // product and product type that lists it.
                                    extraServicesDict.Add(trimmedExtraService, new ExtraService(trimmedExtraService));
                                }

                                tempExtraServiceList.Add(extraServicesDict[trimmedExtraService]);

                                // Add the extra service to the product type
                                if (!productTypesDict[productTypeName].ExtraServicesDict.ContainsKey(trimmedExtraService))
                                {
                                    // A product type collects the union of extra services of all
                                    // its products, without duplicates.
                                    productTypesDict[productTypeName].ExtraServicesDict.Add(trimmedExtraService, extraServicesDict[trimmedExtraService]);
                                }
                            }
                        }

                        // The fee in column 9 is read only when at least one extra service was
                        // found; otherwise AdditionalFee keeps its default.
                        if (tempExtraServiceList.Count > 0)
                        {
                            // Removing the comma turns "0,30" into "030", which parses as 30
                            // cents; this relies on the field always carrying two decimal places.
                            tempProduct.ExtraServices = tempExtraServiceList;

                            // surcharge typically applicable when package services are included
                            tempProduct.AdditionalFee = Convert.ToInt32((lineContent[9] as string).Replace(",", ""));
                        }
                    }
                    else
                    {
                        // A row whose first service is "keine" (case-insensitive) gets no extra
                        // services and no additional fee.
                        tempExtraServiceList = null;
                    }

                    // finally add the product to the list
                    productList.Add(tempProduct);
                }
                #endregion
                else
                {
                    skipped++;
                }
            }

            // The skipped count includes the header and every row not marked usable in column 28.
            Log.Debug("Skipped Rows: " + skipped);
        }

        /// <summary>
        /// Resets the database
        /// </summary>
        private void ResetDB()
        {
            try
            {
                Log.Info("Reset Products");
                // All five product-related tables are cleared, including both link tables, so no
                // links to old Ids survive.
                XmlDatabase.Clear("Products");

                Log.Info("Reset ProductTypes");
                XmlDatabase.Clear("ProductTypes");

                Log.Info("Reset ProductExtraServices");
                XmlDatabase.Clear("ProductExtraServices");

                Log.Info("Reset ProductTypeExtraServices");
                XmlDatabase.Clear("ProductTypeExtraServices");

                Log.Info("Reset ExtraServices");
                XmlDatabase.Clear("ExtraServices");
            }
            catch (Exception ex)
            {
                Log.Error("Reset failed");
                Log.Error(ex);
                // Any clear failure is wrapped so callers see a single UpdateFailedException type
                // for the update.
                throw new Exceptions.UpdateFailedException("Reset failed", ex);
            }
        }

        /// <summary>
        /// Write product type extra services to the database
        /// </summary>
        /// <param name="productTypesDict">Product type dictionary</param>
        private void WriteProductTypeExtraServicesToDB(ref Dictionary<string, ProductType> productTypesDict)
        {
            try
            {
                Dictionary<string, string> nodeContent;

                foreach (ProductType p in productTypesDict.Values)
                {
                    // Product types without extra services produce no link rows.
                    if (p.ExtraServicesDict != null)
                    {
                        foreach (ExtraService s in p.ExtraServicesDict.Values)
                        {
                            nodeContent = new Dictionary<string, string>(){
                            {"ProductTypeId", p.Id.ToString()},
                            {"ExtraServiceId", s.Id.ToString()}
                        };

                            // Uses the Ids set by WriteProductTypesToDB and
                            // WriteExtraServicesToDB, so both must have run first.
                            XmlDatabase.AddNode("ProductTypeExtraServices", "ProductTypeExtraService", nodeContent);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("WriteProductTypeExtraServicesToDB failed");
                Log.Error(ex.Message);
                throw new Exceptions.UpdateFailedException("WriteProductTypeExtraServicesToDB failed", ex);
            }
        }

        /// <summary>
        /// Write product extra services to the database
        /// </summary>
        /// <param name="productList">List of products</param>
        private void WriteProductExtraServicesToDB(List<Product> productList)
        {
            try
            {
                Dictionary<string, string> nodeContent;

                foreach (Product p in productList)
                {
                    // Products without extra services have null here, not an empty list, and
                    // produce no link rows.
                    if (p.ExtraServices != null)
                    {
                        foreach (ExtraService s in p.ExtraServices)
                        {
                            nodeContent = new Dictionary<string, string>(){
                            {"ProductId", p.Id.ToString()},
                            {"ExtraServiceId", s.Id.ToString()}
                        };

                            // Uses product Ids assigned in WriteProductsToDB, so that step must
                            // have run first.
                            XmlDatabase.AddNode("ProductExtraServices", "ProductExtraService", nodeContent);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("WriteProductExtraServicesToDB failed");
                Log.Error(ex.Message);
                throw new Exceptions.UpdateFailedException("WriteProductExtraServicesToDB failed", ex);
            }
        }

        /// <summary>
        /// Write product types to the database
        /// </summary>
        /// <param name="productTypesDict">Dictionary of product types</param>
        private void WriteProductTypesToDB(ref Dictionary<string, ProductType> productTypesDict)
        {
            try
            {
                Dictionary<string, string> nodeContent;

                foreach (KeyValuePair<string, ProductType> currentProductType in productTypesDict)
                {
                    nodeContent = new Dictionary<string, string>(){
                        {"Name", currentProductType.Value.Name}, 
                        {"BasePrice", currentProductType.Value.BasePrice.ToString()},
                        {"CountryZone", currentProductType.Value.CountryZone.ToString()},
                        {"MinLength", currentProductType.Value.MinLength.ToString()},
                        {"MinWidth", currentProductType.Value.MinWidth.ToString()},
                        {"MinHeight", currentProductType.Value.MinHeight.ToString()},
                        {"MinWeight", currentProductType.Value.MinWeight.ToString()},
                        {"MinDiameter", currentProductType.Value.MinDiameter.ToString()},
                        {"MaxLength", currentProductType.Value.MaxLength.ToString()},
                        {"MaxWidth", currentProductType.Value.MaxWidth.ToString()},
                        {"MaxHeight", currentProductType.Value.MaxHeight.ToString()},
                        {"MaxWeight", currentProductType.Value.MaxWeight.ToString()},
                        {"MaxDiameter", currentProductType.Value.MaxDiameter.ToString()}}; 
  
                    // write the product type to the db
                    productTypesDict[currentProductType.Key].Id = XmlDatabase.AddNode("ProductTypes", "ProductType", nodeContent);
                }
            }
            catch (Exception ex)
            {
                Log.Error("WriteProductTypesToDB failed");
                Log.Error(ex.Message);
                throw new Exceptions.UpdateFailedException("WriteProductTypesToDB failed", ex);
            }
        }

        /// <summary>
        /// Writing products to the DB
        /// </summary>
        /// <param name="productList">List of products</param>
        private void WriteProductsToDB(ref List<Product> productList)
        {
            try
            {
                Dictionary<string, string> nodeContent;

                // Write the products to the db
                foreach (Product currentProduct in productList)
                {
                    nodeContent = new Dictionary<string, string>(){
                    {"Name", currentProduct.Name}, 
                    {"PplId", currentProduct.PplId.ToString()}, 
                    {"Price", currentProduct.Price.ToString()}, 
                    {"Description", currentProduct.Description}, 
                    {"Link", currentProduct.Link}, 
                    {"ProductTypeId", currentProduct.ProductType.Id.ToString()}, 
                    {"AdditionalFee", currentProduct.AdditionalFee.ToString()}}; 

                    // The Id is kept on the product for the ProductExtraServices links written
                    // afterwards.
                    currentProduct.Id = XmlDatabase.AddNode("Products", "Product", nodeContent);
                }
            }
            catch (Exception ex)
            {
                Log.Error("WriteProductsToDB failed");
                Log.Error(ex.Message);
                throw new Exceptions.UpdateFailedException("WriteProductsToDB failed", ex);

            }
        }

        /// <summary>
        /// Write Extra Services to DB
        /// </summary>
        /// <param name="extraServicesDict">Dictionary of extra services</param>
        private void WriteExtraServicesToDB(ref Dictionary<string, ExtraService> extraServicesDict)
        {
            try
            {
                Dictionary<string, string> nodeContent;
                // Write the data to the extra services table in the db
                foreach (KeyValuePair<string, ExtraService> currentExtraService in extraServicesDict)
                {
                    nodeContent = new Dictionary<string, string>() { { "Name", currentExtraService.Value.Name } };

                    // Setting Id on the shared instance makes it visible through every product and
                    // product type holding that service.
                    extraServicesDict[currentExtraService.Key].Id = XmlDatabase.AddNode("ExtraServices", "ExtraService", nodeContent);
                }
            }
            catch (Exception ex)
            {
                Log.Error("WriteExtraServicesToDB failed");
                Log.Error(ex.Message);
                throw new Exceptions.UpdateFailedException("WriteExtraServicesToDB failed", ex);
            }
        }

    }
}
