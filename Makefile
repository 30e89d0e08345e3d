SRC := $(shell find src -name '*.cs')
NGINX := nginx -p $(CURDIR)/ -c stubs/nginx.conf -e bin/nginx.log
FASTCGI := fastcgi-mono-server4 /applications=/:$(CURDIR) /socket=tcp:127.0.0.1:9000

bin/WeiAngel.dll: $(SRC)
	mkdir -p bin
	mcs -target:library -out:$@ -r:System.Web -r:System.Data -r:System.Configuration -r:Mono.Data.Sqlite $(SRC)

App_Data/WeiAngel.db:
	sqlite3 $@ < App_Data/schema.sql

run: bin/WeiAngel.dll App_Data/WeiAngel.db
	$(NGINX) & n=$$!; trap "kill $$n" EXIT; $(FASTCGI)

test: bin/WeiAngel.dll
	rm -f App_Data/WeiAngel.db
	cat App_Data/schema.sql tests/data.sql | sqlite3 App_Data/WeiAngel.db
	$(NGINX) & n=$$!; $(FASTCGI) & f=$$!; \
	for i in $$(seq 30); do curl -sfo /dev/null -m 120 http://127.0.0.1:8080/MyAngels/Index.aspx?adr=ann && break; sleep 2; done; \
	bash tests/run; r=$$?; kill $$n $$f; exit $$r

.PHONY: run test
