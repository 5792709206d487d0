#!/usr/bin/python3
# Writes shop.xls, the test workbook of the Excel module stand-in (Debian package python3-xlwt).
import datetime
import xlwt

date = xlwt.easyxf(num_format_str="YYYY-MM-DD")
book = xlwt.Workbook(encoding="utf-8")
customers = book.add_sheet("Customers")
for column, name in enumerate(["Name", "City", "Since", "Orders", "Revenue", "Active"]):
    customers.write(0, column, name)
for row, (name, city, since, orders, revenue, active) in enumerate([
        ("Anna Berg", "Bremen", datetime.date(2019, 3, 4), 2, 168.5, True),
        ("Jonas Falk", "Kiel", datetime.date(2021, 11, 20), 1, 310.25, False),
        ("Mira Olsen", "Lübeck", datetime.date(2023, 6, 1), 1, 75.9, True)], 1):
    for column, value in enumerate([name, city, since, orders, revenue, active]):
        customers.write(row, column, value, date if column == 2 else xlwt.Style.default_style)
products = book.add_sheet("Products")
for row, values in enumerate([("No", "Product", "Price"), (1, "Tea", 4.5), (2, "Coffee", 7.25)]):
    for column, value in enumerate(values):
        products.write(row, column, value)
book.save("shop.xls")
