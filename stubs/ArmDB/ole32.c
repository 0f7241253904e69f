/* Stand-in for Windows' ole32.dll, for Mono on Linux: the one call Mono makes to create a COM
 * object, CoCreateInstance. ArmDBClass's CLSID gets the stand-in server of ArmDBStub.dll, which
 * lies beside this library; any other class is not registered. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <string.h>

typedef struct { unsigned int d1; unsigned short d2, d3; unsigned char d4[8]; } GUID;

/* Mono's embedding API, exported by the mono executable itself. */
extern void *mono_domain_get (void);
extern void *mono_domain_assembly_open (void *domain, const char *name);
extern void *mono_assembly_get_image (void *assembly);
extern void *mono_class_from_name (void *image, const char *name_space, const char *name);
extern void *mono_class_get_method_from_name (void *klass, const char *name, int param_count);
extern void *mono_runtime_invoke (void *method, void *obj, void **params, void **exc);
extern void *mono_object_unbox (void *obj);

#define REGDB_E_CLASSNOTREG 0x80040154
#define E_FAIL 0x80004005

static const GUID CLSID_ArmDBClass = { 0xA8007D13, 0x2456, 0x11D6, { 0x8B, 0x07, 0x70, 0xA3, 0x4F, 0xC1, 0x00, 0x00 } };

int CoCreateInstance (const GUID *clsid, void *outer, unsigned int context, const GUID *iid, void **ppv)
{
	Dl_info info;
	char path[4096];
	char *slash;
	void *assembly, *klass, *method, *result, *exc = NULL;

	*ppv = NULL;
	if (memcmp (clsid, &CLSID_ArmDBClass, sizeof (GUID)) != 0)
		return REGDB_E_CLASSNOTREG;
	if (!dladdr ((void *) CoCreateInstance, &info) || strlen (info.dli_fname) >= sizeof (path) - sizeof ("ArmDBStub.dll"))
		return E_FAIL;
	strcpy (path, info.dli_fname);
	slash = strrchr (path, '/');
	strcpy (slash ? slash + 1 : path, "ArmDBStub.dll");

	assembly = mono_domain_assembly_open (mono_domain_get (), path);
	klass = assembly ? mono_class_from_name (mono_assembly_get_image (assembly), "ArmDBStub", "ArmDBServer") : NULL;
	method = klass ? mono_class_get_method_from_name (klass, "Create", 0) : NULL;
	if (!method)
		return REGDB_E_CLASSNOTREG;
	result = mono_runtime_invoke (method, NULL, NULL, &exc);
	if (exc || !result)
		return E_FAIL;
	*ppv = *(void **) mono_object_unbox (result);
	return 0;
}
