/*
 * Stand-in for the native Excel module (cmll19ex.llx / cxll19ex.llx) that
 * 003_evrilixListLabel19/src/DataProviders/XlsStaticMethods.cs loads with LoadLibrary and binds
 * with GetProcAddress. It exports the Xls* functions of the delegates there (UTF-16 strings,
 * plain C calls) and reads .xls workbooks through libfreexl.
 * A workbook opened with XlsOpenWorkbook stays open as a job; its handle is 1, 2, ...
 * Text results are tab-separated lists; a call returns the buffer length the text needs in
 * characters, terminator included (0 for no text), and copies as much as fits into the buffer.
 * Errors are negative: freexl's own codes (e.g. -1 file not found), or those of the job handle
 * a failed XlsOpenWorkbook returned.
 * Cell types are CellType of InteractiveDialogs.cs; the format out-parameter is the Excel
 * built-in format id (NumFormat) for dates and times, which are returned as serial day numbers.
 */
#include <freexl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { CELLTYPE_EMPTY, CELLTYPE_NUMBER, CELLTYPE_STRING };
enum { NUMFORMAT_GENERAL = 0, NUMFORMAT_DATE = 14, NUMFORMAT_CUSTOM_HMMSS = 21, NUMFORMAT_CUSTOM_MDYYYY_HMM = 22 };

typedef struct
{
    const void *handle;
    int firstRowAreColumnNames;
} Job;

static Job *jobs;
static int jobCount;

/* UTF-16 in, UTF-8 out; the caller frees the result. */
static char *ToUtf8(const uint16_t *text)
{
    size_t length = 0, i;
    char *result, *p;
    while (text[length])
        length++;
    result = p = malloc(length * 3 + 1);
    for (i = 0; i < length; i++)
    {
        uint32_t c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && text[i + 1] >= 0xDC00 && text[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        if (c < 0x80)
            *p++ = (char)c;
        else if (c < 0x800)
        {
            *p++ = (char)(0xC0 | c >> 6);
            *p++ = (char)(0x80 | (c & 0x3F));
        }
        else if (c < 0x10000)
        {
            *p++ = (char)(0xE0 | c >> 12);
            *p++ = (char)(0x80 | (c >> 6 & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            *p++ = (char)(0xF0 | c >> 18);
            *p++ = (char)(0x80 | (c >> 12 & 0x3F));
            *p++ = (char)(0x80 | (c >> 6 & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *p = 0;
    return result;
}

/* Copies UTF-8 text as UTF-16 into buffer (bufLen characters) and returns the length it needs. */
static int32_t Put(const char *text, uint16_t *buffer, int32_t bufLen)
{
    const unsigned char *s = (const unsigned char *)text;
    int32_t length = 0;
    while (*s)
    {
        uint32_t c = *s++;
        if (c >= 0xF0)
            c = (c & 0x07) << 18 | (s[0] & 0x3F) << 12 | (s[1] & 0x3F) << 6 | (s[2] & 0x3F), s += 3;
        else if (c >= 0xE0)
            c = (c & 0x0F) << 12 | (s[0] & 0x3F) << 6 | (s[1] & 0x3F), s += 2;
        else if (c >= 0xC0)
            c = (c & 0x1F) << 6 | (s[0] & 0x3F), s += 1;
        if (c >= 0x10000)
        {
            if (buffer && length + 2 < bufLen)
            {
                buffer[length] = (uint16_t)(0xD800 + ((c - 0x10000) >> 10));
                buffer[length + 1] = (uint16_t)(0xDC00 + ((c - 0x10000) & 0x3FF));
            }
            length += 2;
        }
        else
        {
            if (buffer && length + 1 < bufLen)
                buffer[length] = (uint16_t)c;
            length++;
        }
    }
    if (buffer && bufLen > 0)
        buffer[length < bufLen ? length : bufLen - 1] = 0;
    return length ? length + 1 : 0;
}

static Job *GetJob(int32_t hJob)
{
    return hJob >= 1 && hJob <= jobCount ? &jobs[hJob - 1] : NULL;
}

/* Makes the named sheet the active one and gives its size (rows and columns, as counts). */
static int SelectSheet(int32_t hJob, const uint16_t *tableName, Job **job, unsigned int *rows, unsigned short *columns)
{
    unsigned int count, i;
    char *name;
    int result = FREEXL_BIFF_ILLEGAL_SHEET_INDEX;
    *job = GetJob(hJob);
    if (*job == NULL)
        return hJob < 0 ? hJob : FREEXL_INVALID_HANDLE;
    if (tableName == NULL)
        return FREEXL_NULL_ARGUMENT;
    name = ToUtf8(tableName);
    freexl_get_info((*job)->handle, FREEXL_BIFF_SHEET_COUNT, &count);
    for (i = 0; i < count; i++)
    {
        const char *sheetName;
        if (freexl_get_worksheet_name((*job)->handle, (unsigned short)i, &sheetName) == FREEXL_OK && strcmp(sheetName, name) == 0)
        {
            freexl_select_active_worksheet((*job)->handle, (unsigned short)i);
            result = freexl_worksheet_dimensions((*job)->handle, rows, columns);
            break;
        }
    }
    free(name);
    return result;
}

static int IsEmpty(const void *handle, unsigned int row, unsigned short column)
{
    FreeXL_CellValue cell;
    return freexl_get_cell_value(handle, row, column, &cell) != FREEXL_OK || cell.type == FREEXL_CELL_NULL;
}

/* First row (or, with byColumn, column) that holds a value; the count if there is none. */
static int32_t FirstUsed(int32_t hJob, const uint16_t *tableName, int byColumn)
{
    Job *job;
    unsigned int rows, row;
    unsigned short columns, column;
    int result = SelectSheet(hJob, tableName, &job, &rows, &columns);
    if (result != FREEXL_OK)
        return result;
    if (byColumn)
    {
        for (column = 0; column < columns; column++)
            for (row = 0; row < rows; row++)
                if (!IsEmpty(job->handle, row, column))
                    return column;
        return columns;
    }
    for (row = 0; row < rows; row++)
        for (column = 0; column < columns; column++)
            if (!IsEmpty(job->handle, row, column))
                return (int32_t)row;
    return (int32_t)rows;
}

/* Days since 1899-12-30, the day count Excel stores. */
static double DaySerial(int year, int month, int day)
{
    long y = year - (month <= 2), era = (y >= 0 ? y : y - 399) / 400;
    long yoe = y - era * 400, doy = (153 * (month + (month > 2 ? -3 : 9)) + 2) / 5 + day - 1;
    return (double)(era * 146097 + yoe * 365 + yoe / 4 - yoe / 100 + doy - 693899);
}

/* The cell as text, its CellType and its format. */
static int CellText(const void *handle, unsigned int row, unsigned short column, char *text, size_t size, const char **textValue, int32_t *type, int32_t *format)
{
    FreeXL_CellValue cell;
    int year = 1899, month = 12, day = 30, hour = 0, minute = 0, second = 0, result;
    char *comma;
    *textValue = NULL;
    *format = NUMFORMAT_GENERAL;
    *text = 0;
    result = freexl_get_cell_value(handle, row, column, &cell);
    if (result != FREEXL_OK)
        return result;
    switch (cell.type)
    {
    case FREEXL_CELL_INT:
        *type = CELLTYPE_NUMBER;
        snprintf(text, size, "%d", cell.value.int_value);
        break;
    case FREEXL_CELL_DOUBLE:
        *type = CELLTYPE_NUMBER;
        snprintf(text, size, "%.15g", cell.value.double_value);
        break;
    case FREEXL_CELL_TEXT:
    case FREEXL_CELL_SST_TEXT:
        *type = CELLTYPE_STRING;
        *textValue = cell.value.text_value;
        break;
    case FREEXL_CELL_DATE:
    case FREEXL_CELL_DATETIME:
    case FREEXL_CELL_TIME:
        *type = CELLTYPE_NUMBER;
        if (cell.type == FREEXL_CELL_TIME)
            sscanf(cell.value.text_value, "%d:%d:%d", &hour, &minute, &second);
        else
            sscanf(cell.value.text_value, "%d-%d-%d %d:%d:%d", &year, &month, &day, &hour, &minute, &second);
        *format = cell.type == FREEXL_CELL_DATE ? NUMFORMAT_DATE : cell.type == FREEXL_CELL_TIME ? NUMFORMAT_CUSTOM_HMMSS : NUMFORMAT_CUSTOM_MDYYYY_HMM;
        snprintf(text, size, "%.15g", DaySerial(year, month, day) + (hour * 3600 + minute * 60 + second) / 86400.0);
        break;
    default:
        *type = CELLTYPE_EMPTY;
        break;
    }
    /* The host process may have set a locale with a decimal comma. */
    if ((comma = strchr(text, ',')) != NULL)
        *comma = '.';
    if (*textValue == NULL)
        *textValue = text;
    return FREEXL_OK;
}

int32_t XlsSetLicCode(const uint16_t *licenseCode)
{
    /* Taken as a call; it unlocks nothing. */
    return licenseCode == NULL ? -1 : 0;
}

int32_t XlsOpenWorkbook(const uint16_t *fileName, int32_t firstRowAreColumnNames)
{
    const void *handle;
    char *name;
    int result;
    if (fileName == NULL)
        return FREEXL_NULL_ARGUMENT;
    name = ToUtf8(fileName);
    result = freexl_open(name, &handle);
    free(name);
    if (result != FREEXL_OK)
        return result;
    jobs = realloc(jobs, sizeof(Job) * (jobCount + 1));
    jobs[jobCount].handle = handle;
    jobs[jobCount].firstRowAreColumnNames = firstRowAreColumnNames;
    return ++jobCount;
}

int32_t XlsGetTables(int32_t hJob, uint16_t *tableNames, int32_t bufLen)
{
    Job *job = GetJob(hJob);
    unsigned int count, i;
    size_t size = 1;
    char *names;
    int32_t result;
    if (job == NULL)
        return hJob < 0 ? hJob : FREEXL_INVALID_HANDLE;
    freexl_get_info(job->handle, FREEXL_BIFF_SHEET_COUNT, &count);
    names = calloc(1, 1);
    for (i = 0; i < count; i++)
    {
        const char *name;
        if (freexl_get_worksheet_name(job->handle, (unsigned short)i, &name) != FREEXL_OK)
            continue;
        size += strlen(name) + 1;
        names = realloc(names, size);
        strcat(strcat(names, name), "\t");
    }
    result = Put(names, tableNames, bufLen);
    free(names);
    return result;
}

int32_t XlsGetFirstRowIndex(int32_t hJob, const uint16_t *tableName)
{
    return FirstUsed(hJob, tableName, 0);
}

int32_t XlsGetLastRowIndex(int32_t hJob, const uint16_t *tableName)
{
    Job *job;
    unsigned int rows;
    unsigned short columns;
    int result = SelectSheet(hJob, tableName, &job, &rows, &columns);
    return result != FREEXL_OK ? result : (int32_t)rows;
}

int32_t XlsGetFirstColumnIndex(int32_t hJob, const uint16_t *tableName)
{
    return FirstUsed(hJob, tableName, 1);
}

int32_t XlsGetLastColumnIndex(int32_t hJob, const uint16_t *tableName)
{
    Job *job;
    unsigned int rows;
    unsigned short columns;
    int result = SelectSheet(hJob, tableName, &job, &rows, &columns);
    return result != FREEXL_OK ? result : columns;
}

/* Column names (the first used row, or A, B, ...) or types (of the first value below the names). */
static int32_t ColumnList(int32_t hJob, const uint16_t *tableName, uint16_t *buffer, int32_t bufLen, int types)
{
    Job *job;
    unsigned int rows, row, first;
    unsigned short columns, column;
    char *list, text[64];
    const char *value;
    int32_t type, format, result = SelectSheet(hJob, tableName, &job, &rows, &columns);
    if (result != FREEXL_OK)
        return result;
    first = (unsigned int)FirstUsed(hJob, tableName, 0);
    list = calloc(1, 1);
    for (column = 0; column < columns; column++)
    {
        if (types)
        {
            type = CELLTYPE_EMPTY;
            for (row = first + (job->firstRowAreColumnNames ? 1 : 0); row < rows && type == CELLTYPE_EMPTY; row++)
                CellText(job->handle, row, column, text, sizeof text, &value, &type, &format);
            snprintf(text, sizeof text, "%d", type);
            value = text;
        }
        else if (job->firstRowAreColumnNames && first < rows)
            CellText(job->handle, first, column, text, sizeof text, &value, &type, &format);
        else
        {
            /* A .. Z, AA .. */
            unsigned int n = column + 1u, i = sizeof text - 1;
            text[i] = 0;
            for (; n > 0; n = (n - 1) / 26)
                text[--i] = (char)('A' + (n - 1) % 26);
            value = text + i;
        }
        list = realloc(list, strlen(list) + strlen(value) + 2);
        strcat(strcat(list, value), column + 1 < columns ? "\t" : "");
    }
    result = Put(list, buffer, bufLen);
    free(list);
    return result;
}

int32_t XlsGetColumnNames(int32_t hJob, const uint16_t *tableName, uint16_t *columnNames, int32_t bufLen)
{
    return ColumnList(hJob, tableName, columnNames, bufLen, 0);
}

int32_t XlsGetTypes(int32_t hJob, const uint16_t *tableName, uint16_t *columnTypes, int32_t bufLen)
{
    return ColumnList(hJob, tableName, columnTypes, bufLen, 1);
}

int32_t XlsGetCellContent(int32_t hJob, const uint16_t *tableName, int32_t rowIndex, int32_t columnIndex, uint16_t *cellContents, int32_t bufLen, int32_t *format)
{
    Job *job;
    unsigned int rows;
    unsigned short columns;
    char text[64];
    const char *value;
    int32_t type, result = SelectSheet(hJob, tableName, &job, &rows, &columns);
    if (result != FREEXL_OK)
        return result;
    if (rowIndex < 0 || columnIndex < 0 || columnIndex > 0xFFFF)
        return FREEXL_ILLEGAL_CELL_ROW_COL;
    result = CellText(job->handle, (unsigned int)rowIndex, (unsigned short)columnIndex, text, sizeof text, &value, &type, format);
    return result != FREEXL_OK ? result : Put(value, cellContents, bufLen);
}
