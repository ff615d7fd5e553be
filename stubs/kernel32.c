/*
 * Stand-in for the part of kernel32.dll that FileDefrag calls: CreateFileA, CloseHandle and
 * DeviceIoControl with FSCTL_GET_RETRIEVAL_POINTERS, FSCTL_GET_VOLUME_BITMAP and FSCTL_MOVE_FILE.
 * It is not Windows: there is no NTFS volume and no Windows API here, so it simulates one volume
 * of 4096-byte clusters on which the program's own P/Invoke code runs unchanged.
 *
 * The volume is kept in the text file named by FILEDEFRAG_VOLUME (in memory only when that is
 * unset; an empty volume while the file is absent):
 *     clusters N
 *     /full/path<TAB>lcn+count lcn+count ...
 * one line a file, its runs in VCN order. Every change is written back, and the file is read
 * again when it changed since it was last read or written here. A path that is no real file just
 * occupies its runs. A real file or folder that the volume does not hold yet is given its
 * clusters when it is first opened, from the lowest free clusters, run after run.
 *
 * Built by src/FileDefrag.csproj into libkernel32.so beside FileDefrag.exe; src/App.config maps
 * kernel32.dll to it for Mono.
 */
#include <errno.h>
#include <limits.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define CLUSTER_SIZE 4096
#define DEFAULT_CLUSTERS 262144
#define MAX_HANDLES 1024

#define FSCTL_GET_VOLUME_BITMAP 0x0009006F
#define FSCTL_GET_RETRIEVAL_POINTERS 0x00090073
#define FSCTL_MOVE_FILE 0x00090074

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_HANDLE 6
#define ERROR_HANDLE_EOF 38
#define ERROR_INVALID_PARAMETER 87
#define ERROR_DISK_FULL 112
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_MORE_DATA 234

#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)

typedef struct { int64_t lcn, count; } run_t;
typedef struct { char *path; run_t *runs; int nruns; } file_t;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int64_t clusters = DEFAULT_CLUSTERS;
static file_t *files;
static int nfiles;
/* An open handle is its slot + 1: "" for the volume, else the file's path; NULL when free. */
static char *handles[MAX_HANDLES];
static struct stat seen;
static int seen_valid;

static int fail(int error)
{
    errno = error;
    return 0;
}

static void clear_volume(void)
{
    for (int i = 0; i < nfiles; i++) {
        free(files[i].path);
        free(files[i].runs);
    }
    free(files);
    files = NULL;
    nfiles = 0;
    clusters = DEFAULT_CLUSTERS;
}

static file_t *find_file(const char *path)
{
    for (int i = 0; i < nfiles; i++)
        if (strcmp(files[i].path, path) == 0)
            return &files[i];
    return NULL;
}

static file_t *add_file(const char *path)
{
    files = realloc(files, (nfiles + 1) * sizeof(file_t));
    file_t *f = &files[nfiles++];
    f->path = strdup(path);
    f->runs = NULL;
    f->nruns = 0;
    return f;
}

/* Appends a run, merged into the last one where it follows on from it on disk. */
static void add_run(file_t *f, int64_t lcn, int64_t count)
{
    if (count <= 0)
        return;
    if (f->nruns > 0 && f->runs[f->nruns - 1].lcn + f->runs[f->nruns - 1].count == lcn) {
        f->runs[f->nruns - 1].count += count;
        return;
    }
    f->runs = realloc(f->runs, (f->nruns + 1) * sizeof(run_t));
    f->runs[f->nruns].lcn = lcn;
    f->runs[f->nruns].count = count;
    f->nruns++;
}

static int same_stat(const struct stat *a, const struct stat *b)
{
    return a->st_ino == b->st_ino && a->st_size == b->st_size &&
           a->st_mtim.tv_sec == b->st_mtim.tv_sec && a->st_mtim.tv_nsec == b->st_mtim.tv_nsec;
}

/* Reads the volume file again when it is not what was last read or written. */
static void load_volume(void)
{
    const char *name = getenv("FILEDEFRAG_VOLUME");
    struct stat st;
    if (name == NULL)
        return;
    if (stat(name, &st) != 0) {
        if (seen_valid)
            clear_volume();
        seen_valid = 0;
        return;
    }
    if (seen_valid && same_stat(&st, &seen))
        return;

    FILE *in = fopen(name, "r");
    if (in == NULL)
        return;
    clear_volume();
    char *line = NULL;
    size_t size = 0;
    long long n;
    if (getline(&line, &size, in) > 0 && sscanf(line, "clusters %lld", &n) == 1)
        clusters = n;
    while (getline(&line, &size, in) > 0) {
        char *tab = strchr(line, '\t');
        if (tab == NULL)
            continue;
        *tab = '\0';
        file_t *f = add_file(line);
        long long lcn, count;
        int used;
        for (char *p = tab + 1; sscanf(p, " %lld+%lld%n", &lcn, &count, &used) == 2; p += used)
            add_run(f, lcn, count);
    }
    free(line);
    fclose(in);
    seen = st;
    seen_valid = 1;
}

static void save_volume(void)
{
    const char *name = getenv("FILEDEFRAG_VOLUME");
    if (name == NULL)
        return;
    FILE *out = fopen(name, "w");
    if (out == NULL)
        return;
    fprintf(out, "clusters %lld\n", (long long)clusters);
    for (int i = 0; i < nfiles; i++) {
        fprintf(out, "%s\t", files[i].path);
        for (int r = 0; r < files[i].nruns; r++)
            fprintf(out, "%s%lld+%lld", r ? " " : "", (long long)files[i].runs[r].lcn, (long long)files[i].runs[r].count);
        fputc('\n', out);
    }
    fclose(out);
    seen_valid = stat(name, &seen) == 0;
}

/* One byte a cluster of the volume: 1 where a file's run holds it. */
static unsigned char *used_clusters(void)
{
    unsigned char *used = calloc(clusters > 0 ? clusters : 1, 1);
    for (int i = 0; i < nfiles; i++)
        for (int r = 0; r < files[i].nruns; r++)
            for (int64_t c = files[i].runs[r].lcn; c < files[i].runs[r].lcn + files[i].runs[r].count; c++)
                if (c >= 0 && c < clusters)
                    used[c] = 1;
    return used;
}

/* Gives a new file its clusters from the lowest free ones, as a filling disk does. */
static int allocate(const char *path, int64_t count)
{
    unsigned char *used = used_clusters();
    int64_t free_count = 0;
    for (int64_t c = 0; c < clusters; c++)
        free_count += !used[c];
    if (free_count < count) {
        free(used);
        return fail(ERROR_DISK_FULL);
    }
    file_t *f = add_file(path);
    for (int64_t c = 0; count > 0; c++)
        if (!used[c]) {
            add_run(f, c, 1);
            count--;
        }
    free(used);
    save_volume();
    return 1;
}

static void *new_handle(const char *path)
{
    for (int i = 0; i < MAX_HANDLES; i++)
        if (handles[i] == NULL) {
            handles[i] = strdup(path);
            return (void *)(intptr_t)(i + 1);
        }
    errno = ERROR_INVALID_HANDLE;
    return INVALID_HANDLE_VALUE;
}

static const char *handle_path(void *handle)
{
    intptr_t h = (intptr_t)handle;
    return (h >= 1 && h <= MAX_HANDLES) ? handles[h - 1] : NULL;
}

void *CreateFileA(const char *name, uint32_t access, uint32_t share, void *security,
                  uint32_t disposition, uint32_t flags, void *template_file)
{
    char path[PATH_MAX];
    struct stat st;
    void *handle = INVALID_HANDLE_VALUE;

    pthread_mutex_lock(&lock);
    load_volume();
    if (strncmp(name, "\\\\.\\", 4) == 0)
        handle = new_handle("");
    else if (realpath(name, path) == NULL || stat(path, &st) != 0)
        errno = ERROR_FILE_NOT_FOUND;
    else if (find_file(path) != NULL || allocate(path, (st.st_size + CLUSTER_SIZE - 1) / CLUSTER_SIZE))
        handle = new_handle(path);
    pthread_mutex_unlock(&lock);
    return handle;
}

int CloseHandle(void *handle)
{
    int ok = 0;
    pthread_mutex_lock(&lock);
    if (handle_path(handle) == NULL)
        fail(ERROR_INVALID_HANDLE);
    else {
        free(handles[(intptr_t)handle - 1]);
        handles[(intptr_t)handle - 1] = NULL;
        ok = 1;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* RETRIEVAL_POINTERS_BUFFER: ExtentCount at 0, StartingVcn at 8, {NextVcn, Lcn} pairs from 16. */
static int get_retrieval_pointers(file_t *f, int64_t vcn, unsigned char *out, uint32_t out_size, uint32_t *returned)
{
    int64_t start = 0;
    int r = 0;
    if (out_size < 32)
        return fail(ERROR_INSUFFICIENT_BUFFER);
    while (f != NULL && r < f->nruns && start + f->runs[r].count <= vcn)
        start += f->runs[r++].count;
    if (f == NULL || r >= f->nruns || vcn < 0)
        return fail(ERROR_HANDLE_EOF);

    uint32_t count = 0, room = (out_size - 16) / 16;
    memcpy(out + 8, &start, 8);
    for (; r < f->nruns && count < room; r++, count++) {
        start += f->runs[r].count;
        memcpy(out + 16 + 16 * count, &start, 8);
        memcpy(out + 24 + 16 * count, &f->runs[r].lcn, 8);
    }
    memcpy(out, &count, 4);
    *returned = 16 + 16 * count;
    return r < f->nruns ? fail(ERROR_MORE_DATA) : 1;
}

/* VOLUME_BITMAP_BUFFER: StartingLcn at 0, BitmapSize at 8, one bit a cluster from 16. */
static int get_volume_bitmap(int64_t lcn, unsigned char *out, uint32_t out_size, uint32_t *returned)
{
    if (out_size < 16)
        return fail(ERROR_INSUFFICIENT_BUFFER);
    lcn &= ~(int64_t)7;
    if (lcn < 0 || lcn >= clusters)
        return fail(ERROR_INVALID_PARAMETER);

    int64_t size = clusters - lcn, bytes = (size + 7) / 8, room = out_size - 16;
    int64_t fill = bytes < room ? bytes : room;
    unsigned char *used = used_clusters();
    memcpy(out, &lcn, 8);
    memcpy(out + 8, &size, 8);
    memset(out + 16, 0, fill);
    for (int64_t c = 0; c < fill * 8 && c < size; c++)
        if (used[lcn + c])
            out[16 + c / 8] |= 1 << (c % 8);
    free(used);
    *returned = 16 + fill;
    return fill < bytes ? fail(ERROR_MORE_DATA) : 1;
}

/* MOVE_FILE_DATA: FileHandle at 0, StartingVcn at 8, StartingLcn at 16, ClusterCount at 24. */
static int move_file(const unsigned char *in, uint32_t in_size)
{
    void *handle;
    int64_t vcn, lcn, total = 0;
    uint32_t count;
    if (in_size < 28)
        return fail(ERROR_INVALID_PARAMETER);
    memcpy(&handle, in, sizeof(handle));
    memcpy(&vcn, in + 8, 8);
    memcpy(&lcn, in + 16, 8);
    memcpy(&count, in + 24, 4);

    const char *path = handle_path(handle);
    file_t *f = (path != NULL && *path) ? find_file(path) : NULL;
    if (f == NULL)
        return fail(ERROR_INVALID_HANDLE);
    for (int r = 0; r < f->nruns; r++)
        total += f->runs[r].count;
    if (vcn < 0 || vcn + count > total)
        return fail(ERROR_INVALID_PARAMETER);
    if (count == 0)
        return 1;
    if (lcn < 0 || lcn + count > clusters)
        return fail(ERROR_ACCESS_DENIED);
    unsigned char *used = used_clusters();
    for (int64_t c = lcn; c < lcn + count; c++)
        if (used[c]) {
            free(used);
            return fail(ERROR_ACCESS_DENIED);
        }
    free(used);

    /* The runs again in VCN order, with the moved range as one run at its new place. */
    file_t moved = { f->path, NULL, 0 };
    int64_t start = 0, end = vcn + count;
    int placed = 0;
    for (int r = 0; r < f->nruns; r++) {
        int64_t run_end = start + f->runs[r].count;
        if (start < vcn)
            add_run(&moved, f->runs[r].lcn, (run_end < vcn ? run_end : vcn) - start);
        if (!placed && run_end > vcn) {
            add_run(&moved, lcn, count);
            placed = 1;
        }
        if (run_end > end) {
            int64_t from = start > end ? start : end;
            add_run(&moved, f->runs[r].lcn + (from - start), run_end - from);
        }
        start = run_end;
    }
    free(f->runs);
    f->runs = moved.runs;
    f->nruns = moved.nruns;
    save_volume();
    return 1;
}

int DeviceIoControl(void *device, uint32_t code, void *in, uint32_t in_size, void *out, uint32_t out_size,
                    uint32_t *returned, void *overlapped)
{
    int ok;
    int64_t start = 0;
    uint32_t ignored;
    if (returned == NULL)
        returned = &ignored;
    *returned = 0;

    pthread_mutex_lock(&lock);
    load_volume();
    const char *path = handle_path(device);
    if (path == NULL)
        ok = fail(ERROR_INVALID_HANDLE);
    else if (code == FSCTL_MOVE_FILE)
        ok = *path ? fail(ERROR_INVALID_PARAMETER) : move_file(in, in_size);
    else if (in_size < 8 || in == NULL || out == NULL)
        ok = fail(ERROR_INVALID_PARAMETER);
    else {
        memcpy(&start, in, 8);
        if (code == FSCTL_GET_RETRIEVAL_POINTERS && *path)
            ok = get_retrieval_pointers(find_file(path), start, out, out_size, returned);
        else if (code == FSCTL_GET_VOLUME_BITMAP && !*path)
            ok = get_volume_bitmap(start, out, out_size, returned);
        else
            ok = fail(ERROR_INVALID_PARAMETER);
    }
    pthread_mutex_unlock(&lock);
    return ok;
}
